using UnityEngine;

public class BackgroundMove : MonoBehaviour
{
    public float speed = 1f;

    void Update()
    {
        if (GameData.Instance.IsPause)
            return;
        transform.Translate(0, -speed * Time.deltaTime, 0);
    }
}
