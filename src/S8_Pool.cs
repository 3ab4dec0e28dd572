/// <summary>
/// Unity component whose virtual Start, Update and Main methods are empty; it only holds two static
/// integers that every instance shares.
/// </summary>
[System.Serializable]
public class S8_Pool : UnityEngine.MonoBehaviour
{
    [System.NonSerialized]
    public static int Pool_All_B;
    [System.NonSerialized]
    public static int Pool_All_S;

    public virtual void Start()
    {
    }

    public virtual void Update()
    {
    }

    public virtual void Main()
    {
    }
}
