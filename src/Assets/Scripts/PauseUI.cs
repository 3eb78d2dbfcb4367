/*
 * Pauses and resumes by switching Time.timeScale between 0 and 1, which also halts Invoke timers.
 */
using UnityEngine;
using UnityEngine.UI;

public class PauseUI : MonoBehaviour {

	void Start () {

    }

    public void PauseUITap () {

        if (Time.timeScale == 0) {

            Time.timeScale = 1;

        } else {

            Time.timeScale = 0;
        }
    }
}
