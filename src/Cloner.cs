/*
 * Builds a deep copy of an object graph by reflection. Value types and strings are returned as
 * they are, and arrays are rebuilt element by element. Class instances are created through their
 * parameterless constructor, and every public and non-public instance field is then copied
 * recursively.
 */
using System;

public class Cloner
{
    public static T DeepCopy<T>(T obj)
    {
        if (obj == null)
        {
            throw new ArgumentNullException("Object cannot be null");
        }

        return (T)Process(obj);
    }

    static object Process(object obj)
    {
        if (obj == null)
        {
            return null;
        }

        Type type = obj.GetType();

        if (type.IsValueType || type == typeof(string))
        {
            return obj;
        }
        else if (type.IsArray)
        {
            Type elementType = type.GetElementType();
            var array = obj as Array;
            // The copy keeps the element type and length, so an int[] of 3 becomes a new int[3]
            // holding the same values.
            Array copiedArray = Array.CreateInstance(elementType, array.Length);
            for (int i = 0; i < array.Length; ++i)
            {
                copiedArray.SetValue(Process(array.GetValue(i)), i);
            }

            return Convert.ChangeType(copiedArray, obj.GetType());
        }
        else if (type.IsClass)
        {

            // Activator.CreateInstance needs a parameterless constructor, so a type without one
            // makes the copy throw.
            object toret = Activator.CreateInstance(obj.GetType());
            System.Reflection.FieldInfo[] fields = type.GetFields(System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public);
            foreach (System.Reflection.FieldInfo field in fields)
            {
                // A null field is copied as null, over any default the constructor gave it.
                object fieldValue = field.GetValue(obj);
                field.SetValue(toret, Process(fieldValue));
            }
            return toret;
        }
        else
            throw new ArgumentException("Unknown type");
    }
}
