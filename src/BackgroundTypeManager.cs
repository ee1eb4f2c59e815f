using UnityEngine;

public class BackgroundTypeManager : MonoBehaviour
{
    public static BackgroundTypeManager Instance;
    public BackgroundMove move;
    public GameObject BlackGO;

    void Awake()
    {
        Instance = this;
    }
}
