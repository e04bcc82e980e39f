/*
 * Logs each frame the mouse ray from the main camera hits any collider within 100 units, and logs
 * an error when a collider tagged 1_CharacterPart1 enters the trigger.
 */
using UnityEngine;

public class DragItemsHandler : MonoBehaviour
{
    Vector3 mainBarItemPosition;

    // Use this for initialization
    void Start()
    {
        mainBarItemPosition = transform.position;
    }

    // Update is called once per frame
    void Update()
    {
        Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);

        if (Physics.Raycast(ray, 100))
        {
            print("Hit something!");
        }
    }

    void OnTriggerEnter(Collider col)
    {
        if(col.gameObject.tag == "1_CharacterPart1")
        {
            Debug.LogError("Collider Done");
        }
    }
}
