/*
 * Keeps one mission dialog reachable through a static instance set in Awake; ActiveMissionDailog
 * shows the dialog and stores the mission's number and text.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameManagers : MonoBehaviour
{
    public static GameManagers instance;
    public GameObject missionDialog;
    public Text missionText;
    public int missionNumb;

    private void Awake()
    {
        instance = this;
    }

    public void ActiveMissionDailog(int missionNumb, string text)
    {
        missionDialog.SetActive(true);
        missionText.text = text;
        this.missionNumb = missionNumb;
    }
}
