/*
 * Trigger that, when the Player enters, asks the game manager to show this mission's number and
 * text.
 */
using UnityEngine;

public class StartMission : MonoBehaviour
{
    public string missionText;
    public int missionNumb;

    private void Start()
    {
        
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Player"))
        {
            GameManagers.instance.ActiveMissionDailog(missionNumb, missionText);
        }
    }
}
