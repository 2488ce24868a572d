/*
 * Counts collisions with this object in the static COUNTER and shows the count as "count/Max".
 * Once the count reaches Max, it calls GameManager.levelFailed one second later.
 */
using UnityEngine;
using UnityEngine.UI;
// ReSharper disable Unity.PerformanceCriticalCodeInvocation

public class CollisionManager : MonoBehaviour
{
    public Text counterText;
    public int Max;
    private GameManager gameManager;
    public static int COUNTER = 0;

    private void Awake()
    {
        // COUNTER is static, so it keeps its value across scene loads and must be zeroed here.
        COUNTER = 0;
        gameManager = FindObjectOfType<GameManager>();
    }
    private void Start()
    {
        COUNTER = 0;
        CountingThings();
        
    }

    public void OnCollisionEnter(Collision car)
    {
        COUNTER++;
        CountingThings();
        Debug.Log("Car Hit = "+COUNTER);
    }

    public void CountingThings()
    {
        counterText.text = COUNTER + "/" + Max;
    }

    private void Update()
    {
        // For example, with Max 3, the third hit shows "3/3" and queues the failure. With Max 0,
        // the failure is queued on the first frame.
        if (COUNTER >= Max)
        {
            Invoke("LevelFailed", 1f);
            // Queued once: Update stops here, the queued call still runs.
            enabled = false;
        }
    }

    void LevelFailed()
    {
        gameManager.levelFailed();
    }
}
