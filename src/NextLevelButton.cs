/*
 * Shows nextLevelButton once TaskCounterPlus has been called numberOfTasks times, calling
 * SetActive(true) again each frame while the counts match.
 */
using UnityEngine;

public class NextLevelButton : MonoBehaviour
{
    int taskCounter;
    [SerializeField] int numberOfTasks;
    [SerializeField] GameObject nextLevelButton;
    // Update is called once per frame
    void Update()
    {
        if(taskCounter == numberOfTasks)
        {
            nextLevelButton.SetActive(true);
        }
    }

    public void TaskCounterPlus()
    {
        taskCounter++;
    }
}
