/*
 * Static coroutines that animate a full-screen UI mask named "SceneChangeImageMask" for scene
 * changes. ChangeScene grows the mask and then loads a scene: it reloads the active scene on game
 * over, loads an explicit name if one is given, and otherwise loads the name worked out by
 * NextSceneName, quitting the application when that name is "Exit". FadeOut shrinks the mask after
 * a scene opens. Both must be started through a MonoBehaviour's StartCoroutine, and both look the
 * mask up again each frame.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class SceneChange : MonoBehaviour {

    /// <summary>
    /// sceneをだんだん消していく
    /// </summary>
    public static IEnumerator ChangeScene(bool gameOver = false ,string next = "default") {
        while (true) {

            var SceneChangeImageMask = GameObject.Find("SceneChangeImageMask");
            // The mask grows on both axes at 1600 units per second, so widening it by 1900 takes
            // about 1.2 seconds.
            SceneChangeImageMask.GetComponent<RectTransform>().sizeDelta += Vector2.one * Time.deltaTime * 1600;
            yield return null;
            // The size is checked after the yield, so the enlarged mask is drawn for at least one
            // frame before the load happens.
            if (1900 < SceneChangeImageMask.GetComponent<RectTransform>().sizeDelta.x) {
                if (gameOver) {
                    SceneManager.LoadScene(SceneManager.GetActiveScene().name);
                } else {
                    if (next == "default") {
                        if (NextSceneName() == "Exit") {
                            Application.Quit();
                        } else {
                            SceneManager.LoadScene(NextSceneName());
                        }
                    } else {
                        SceneManager.LoadScene(next);
                    }
                }
                yield break;
            }
        }
    }

    public static IEnumerator FadeOut() {
        while (true) {
            var SceneChangeImageMask = GameObject.Find("SceneChangeImageMask");
            // FadeOut forces the mask to opaque white whatever colour it had in the scene.
            SceneChangeImageMask.GetComponent<Image>().color = Color.white;
            SceneChangeImageMask.GetComponent<RectTransform>().sizeDelta -= Vector2.one * Time.deltaTime * 3000f;
            yield return null;
            // Only the width is tested, so the loop ends on the first frame the width reaches zero
            // or below.
            if (SceneChangeImageMask.GetComponent<RectTransform>().sizeDelta.x <= 0) {
                yield break;
            }
        }
    }

    static string NextSceneName() {
        string sceneName = SceneManager.GetActiveScene().name;

        switch (sceneName) {
            case "Title":
                switch (GameObject.Find("TitleManager").GetComponent<TitleManager>().ButtonNumber) {
                    case 0:
                        return "Stage1";
                    case 1:
                        return "Info";
                    case 2:
                        return "Exit";
                    default:
                        return "Title";
                }

            case "Info":
                return "Title";

            case "Result":
                return "Title";

            default:
                // The stage number comes from the text after the five-letter prefix: "Stage3" has
                // length 6 and gives Substring(5,1) = "3", while "Stage12" gives Substring(5,2) =
                // "12". Any other scene name that doesn't parse as a number here throws a
                // FormatException.
                int stageNumber = sceneName.Length == 6 ? int.Parse(sceneName.Substring(5, 1)) : int.Parse(sceneName.Substring(5, sceneName.Length - 5));
                string next = "Stage" + (stageNumber + 1);

                // With StageCount 3, Stage2 gives 2 <= 2 and goes to "Stage3", while Stage3 gives
                // 3 <= 2, which is false, and goes to "Result".
                if (stageNumber <= Solvavan_Data.StageCount - 1) {
                    return next;
                } else {
                    return "Result";
                }
        }
    }
}
