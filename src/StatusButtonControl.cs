/*
 * Gives cached access to the scene's status-button controller, which credits leaves and blossoms
 * after a delay, then saves, and tells whether the leaf prize is due.
 */
using System.Collections;
using UnityEngine;

public class StatusButtonControl : MonoBehaviour
{
    static StatusButtonControl _statusButtonControl;
    public static StatusButtonControl statusButtonControl{
        get
        {
            if(_statusButtonControl == null)
            {
                _statusButtonControl = FindObjectOfType<StatusButtonControl>();
            }
            return _statusButtonControl;
        }
    }

    public Canvas canvas;

    public static void AddMoneyThenSave( int leaves, int blossoms, float delay )
    {
        // Runs on the found instance, so the credit and save need that object to stay active
        // through the delay.
        statusButtonControl.StartCoroutine( statusButtonControl.AddMoney( leaves, blossoms, delay ));
    }

    IEnumerator AddMoney( int leaves, int blossoms, float delay )
    {
        yield return new WaitForSeconds( delay );
        SaveLoad.gameState.generalData.leaves += leaves;
        SaveLoad.gameState.generalData.blossoms += blossoms;
        SaveLoad.Save();
    }

    public bool LeafPrizeIsAvailable()
    {
        return System.DateTime.Now >= SaveLoad.gameState.generalData.nextLeafPrizeTime;
    }
}
