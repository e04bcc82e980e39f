using UnityEngine;

/// <summary>
/// check is set true once in Start and nothing shown clears it.
/// </summary>
public class Movmentchecking : MonoBehaviour
{
    public bool check;
    // Start is called before the first frame update
    void Start()
    {
        check = true;
    }
}
