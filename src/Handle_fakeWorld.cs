/*
 * Shows or hides the referenced world object via is_worldActive; Start and Update are empty.
 */
using UnityEngine;

public class Handle_fakeWorld : MonoBehaviour
{
    public GameObject ref_World;

    private void Start()
    {
    }

    public void is_worldActive(bool status)
    {
        this.ref_World.SetActive(status);
    }

    private void Update()
    {
    }
}
