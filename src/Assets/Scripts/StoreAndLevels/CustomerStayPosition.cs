using UnityEngine;

/// <summary>
/// One queue slot. The leaving Customer clears isOccupied and customerHoldingSpace. The two times
/// are tween durations in seconds.
/// </summary>
public class CustomerStayPosition : MonoBehaviour
{
    [Header("Managers")] public CustomerManager customerManager;

    public Customer customerHoldingSpace;

    public bool isOccupied;
    public float timeToReachPosition, timeToOutPosition;

    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }
}
