/*
 * Runs the title screen. It fades in the logo and three buttons, accepts input after one second,
 * and lets up and down cycle the selected index from 0 to 2. Z starts SceneChange.ChangeScene,
 * whose NextSceneName reads ButtonNumber to pick Stage1, Info or quit. While input is open, Update
 * moves and resizes the buttons toward their selected or unselected pose every frame.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class TitleManager : MonoBehaviour {

    [SerializeField] AudioClip select;
    AudioSource[] se;

    [SerializeField] Image logo;
    [SerializeField] Image[] buttons;
    /// <summary>
    /// SceneChange.NextSceneName reads this value: 0 goes to Stage1, 1 to Info and 2 to Exit.
    /// </summary>
    int buttonNumber;
    public int ButtonNumber {
        get { return buttonNumber; }
    }

    Vector3[] defaultButtonsPosition;

    bool canInput = false;






    // Use this for initialization
    void Start() {
        // Only the first three buttons are handled here and in AnimateLogo, so buttons must hold
        // at least three entries.
        for (int i = 0; i < 3; i++) {
            buttons[i].color = new Color(1, 1, 1, 0);
        }

        Screen.SetResolution(800, 600, true);
        StartCoroutine(SceneChange.FadeOut());

        defaultButtonsPosition = new Vector3[buttons.Length];

        for (int i = 0; i < defaultButtonsPosition.Length; i++) {
            defaultButtonsPosition[i] = buttons[i].rectTransform.localPosition;
        }

        StartCoroutine(Title());
        StartCoroutine(AnimateLogo());

        se = GetComponents<AudioSource>();
    }

    IEnumerator Title() {
        // Input opens at 1 s, while the logo fade starts at 0.6 s, so the buttons are still fading
        // when they first respond.
        yield return new WaitForSeconds(1);
        canInput = true;
    }

    void Update() {
        if (canInput) {
            Controll();
            AnimateButton();
        }
    }

    IEnumerator AnimateLogo() {
        yield return new WaitForSeconds(0.6f);

        while (true) {
            // The logo and buttons gain alpha at 1 per second, and the loop ends when the logo
            // alone reaches full opacity.
            logo.color += Color.black * Time.deltaTime * 1f;
            for (int i = 0; i < 3; i++) {
                buttons[i].color += Color.black * Time.deltaTime * 1f;
            }
            if (logo.color.a >= 1.0f) {
                break;
            }
            yield return null;
        }

        while (true) {
            yield return null;
        }
    }

    void Controll() {
        if (Input.GetKeyDown(KeyCode.UpArrow) | Input.GetKeyDown(KeyCode.W)) {
            se[0].PlayOneShot(select);
            // Selection wraps around: up from 0 goes to 2, and down from 2 goes to 0.
            buttonNumber = (buttonNumber == 0) ? 2 : buttonNumber - 1;
        } else if (Input.GetKeyDown(KeyCode.DownArrow) | Input.GetKeyDown(KeyCode.S)) {
            se[0].PlayOneShot(select);
            buttonNumber = (buttonNumber == 2) ? 0 : buttonNumber + 1;
        }

        if (Input.GetKeyDown(KeyCode.Z)) {
            // This relies on GetComponents order: se[1] is stopped and se[0] plays.
            se[1].Stop();
            se[0].Play();
            // Clearing canInput stops both Controll and AnimateButton, so the selection can't
            // change while the transition runs.
            canInput = false;
            StartCoroutine(SceneChange.ChangeScene());
        }
    }

    void AnimateButton() {
        for (int i = 0; i < buttons.Length; i++) {
            if (i == buttonNumber) {
                // The selected button slides left to x 180 and grows to width 350, while the
                // others slide right to x 220 and shrink to width 300. Size changes in a 3:1
                // width-to-height ratio.
                if (180 < buttons[i].rectTransform.localPosition.x) {
                    buttons[i].rectTransform.localPosition += Vector3.left * Time.deltaTime * 200;
                }

                if (buttons[i].rectTransform.sizeDelta.x < 350f) {
                    buttons[i].rectTransform.sizeDelta += new Vector2(3f, 1f) * Time.deltaTime * 70f;
                }

                buttons[i].color = Color.white;
                // The bob is added to the position every frame, so it builds up while the button
                // stays selected.
                buttons[i].rectTransform.localPosition += new Vector3(0, Mathf.Sin(Time.time * 500f * Mathf.Deg2Rad) * 0.3f, 0);
            } else {
                if (buttons[i].rectTransform.localPosition.x < 220f & i != buttonNumber) {
                    buttons[i].rectTransform.localPosition += Vector3.right * Time.deltaTime * 200;
                }

                if (300f < buttons[i].rectTransform.sizeDelta.x) {
                    buttons[i].rectTransform.sizeDelta -= new Vector2(3f, 1f) * Time.deltaTime * 70f;
                }
                buttons[i].color = new Color(1, 1, 1, 0.6f);
                // Resetting y to the stored start value clears any bob a button gathered while it
                // was selected.
                buttons[i].rectTransform.localPosition = new Vector3(buttons[i].rectTransform.localPosition.x, defaultButtonsPosition[i].y, 0);
            }
        }
    }
}
