using UnityEngine;

//이것은 게임오브젝트의 컴퍼넌트로 있는 스크립트에 이 클래스를 : 모노를 스크립트간 상속함으로써
//C++의 싱글톤 처럼 공유된 정보를 가져 올 수 있는 스크립트로 상호호환성을 지니게 하여 구동한다
//그래서 이 클래스는 싱글톤을 참조로 받아 자기 클래스의 것을 다시 돌려주면서 가지고 있게되는 인식구조를 가진다

//1. 싱글톤 : 이 클래스이름<하위스크립트클래스이름> 으로 인스턴스(자식) 클래스 참조변수와 바인딩을 한다(포인터로 생각하면 더 편할 수 있다)
public class Singleton<T> : MonoBehaviour where T : MonoBehaviour
{
    protected static T instance;    

    /// <summary>
    /// Uses the first instance found in the scene, or creates a new GameObject named after the type
    /// if none exists. The static stays null while nothing reads it.
    /// </summary>
    public static T Instance
    {
        get
        {
            if (instance == null)
            {
                instance = (T)FindObjectOfType(typeof(T));
                if (instance == null)
                {
                    GameObject obj = new GameObject(typeof(T).ToString());
                    instance = obj.AddComponent<T>();
                }
            }
            return instance;
        }
    }
    
}
