// Stands in for the protobuf-csharp-port runtime (Google.ProtocolBuffers 2.4.1, lite): the
// repeated-field list of the generated classes, which freezes once its message is built.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Google.ProtocolBuffers.Collections {
    public interface IPopsicleList<T> : IList<T> {
    }

    public sealed class PopsicleList<T> : IPopsicleList<T> {
        private readonly List<T> items = new List<T>();
        private bool readOnly;

        public void MakeReadOnly() {
            readOnly = true;
        }

        private void ValidateModification() {
            if (readOnly) {
                throw new NotSupportedException("List is read-only");
            }
        }

        public T this[int index] {
            get { return items[index]; }
            set {
                ValidateModification();
                items[index] = value;
            }
        }

        public int Count {
            get { return items.Count; }
        }

        public bool IsReadOnly {
            get { return readOnly; }
        }

        public void Add(T item) {
            ValidateModification();
            items.Add(item);
        }

        public void Add(IEnumerable<T> collection) {
            ValidateModification();
            items.AddRange(collection);
        }

        public void Insert(int index, T item) {
            ValidateModification();
            items.Insert(index, item);
        }

        public bool Remove(T item) {
            ValidateModification();
            return items.Remove(item);
        }

        public void RemoveAt(int index) {
            ValidateModification();
            items.RemoveAt(index);
        }

        public void Clear() {
            ValidateModification();
            items.Clear();
        }

        public int IndexOf(T item) {
            return items.IndexOf(item);
        }

        public bool Contains(T item) {
            return items.Contains(item);
        }

        public void CopyTo(T[] array, int arrayIndex) {
            items.CopyTo(array, arrayIndex);
        }

        public IEnumerator<T> GetEnumerator() {
            return items.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator() {
            return GetEnumerator();
        }
    }

    public static class Lists {
        public static IList<T> AsReadOnly<T>(IList<T> list) {
            return new ReadOnlyCollection<T>(list);
        }
    }
}
