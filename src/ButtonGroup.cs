/*
 * Labels each button with its level number and makes its click call
 * CreateLevel.instance.EnterTheLevel with a zero-based level index and the button. Each group
 * offsets its numbers by ten times thisGroupNumber, so in group 2 the third button shows "23" and
 * passes 22.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ButtonGroup : MonoBehaviour
{
    public int thisGroupNumber;
    public GameObject[] Buttons;
    List<int> tmpNum = new List<int>();

    void Start()
    {
        for (int i = 0; i < Buttons.Length; i++)
        {
            //Set Buttons Text 
            Buttons[i].transform.GetComponentInChildren<Text>().text = (i + 1 + (thisGroupNumber * 10)).ToString();

            //Add OnClick Event
            int tmpNum = i + thisGroupNumber * 10;
            // Per-iteration locals let each listener keep its own index and button, instead of all
            // sharing the loop variable's final value.
            GameObject tmpButton = Buttons[i];
            Buttons[i].transform.GetComponent<Button>().onClick.AddListener(() => { CreateLevel.instance.EnterTheLevel(tmpNum, tmpButton); });
        }
    }
} // class ButtonGroup
