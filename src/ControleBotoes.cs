/*
 * Shows the left and right arrows of a five-panel stage selector and, once, moves its panel
 * manager to the stage kept in the static index.
 */
using UnityEngine;

public class ControleBotoes : MonoBehaviour {

    public GameObject esq, dir;

    /// <summary>
    /// Static, so the choice survives scene reloads. -1 means unset, and Start then takes the
    /// highest unlocked stage: only FallUnlocked set gives 1.
    /// </summary>
    public static int index = -1;

    public UIPanelManager manager;

    bool checou;

	void Start () {

        if (index == -1)
        {
            if (PlayerPrefs.GetInt("TrainUnlocked") == 1)
            {
                index = 4;
            }
            else if (PlayerPrefs.GetInt("GraveUnlocked") == 1)
            {
                index = 3;
            }
            else if (PlayerPrefs.GetInt("WinterUnlocked") == 1)
            {
                index = 2;
            }
            else if (PlayerPrefs.GetInt("FallUnlocked") == 1)
            {
                index = 1;
            }
            else index = 0;
        }

        esq.active = index > 0;
        dir.active = index < 4;
	}

    void forward()
    {
        index++;
    }

    void back()
    {
        index--;
    }

	void Update () {

        if (manager.CurrentPanel != null && !checou)
        {
            // Bringing in panels 0 through index in turn leaves index current; checou limits this
            // to the first frame that has a panel.
            for (int i = 0; i <= index; i++) manager.BringInImmediate(i);
            checou = true;
        }

        if (manager.TransitioningPanelCount > 0)
        {
            esq.active = false;
            dir.active = false;
        }
        else
        {
            // When not transitioning, index follows the shown panel, so forward and back only last
            // until this runs.
            if (manager.CurrentPanel)
            {
                index = manager.CurrentPanel.index;
            }

            esq.active = index > 0;
            dir.active = index < 4;
        }
	}

}
