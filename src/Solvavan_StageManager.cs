/*
 * Runs one stage. It tracks hp, collected mikan, knocks and score, redraws the life gauge, mikan
 * gauge and score text every frame, and starts scene transitions through SceneChange. Start looks
 * up the UI objects by name, reads the score carried over from earlier stages, and starts FadeOut.
 * Update turns control on after 0.5 s, starts GameOver once hp reaches 0, and refreshes the
 * displays. BeforeSceneChange writes the score to Solvavan_Data.presentScore before the
 * transition, and openDoor becomes true once mikan reaches mikanNorma.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Solvavan_StageManager : MonoBehaviour {

    /// <summary>
    /// This name is used by the P key and, when b is set, by BeforeSceneChange. "default" hands the
    /// choice to SceneChange.NextSceneName.
    /// </summary>
    [SerializeField] string next = "default";

    // 操作可能な時間になったらtrue
    bool canControll = false;
    public bool CanControll {
        get {
            return canControll;
        }
    }

    // ステージの時間
    float stageTime;

    // ゲームオーバーしているかどうか
    bool isGameOver = false;


    // ----ゲージ----

    GameObject lifeGauge;
    /// <summary>
    /// These image references are the child at index 1 of each gauge; mikanGauge3 is the child at
    /// index 2. This relies on the children's order in the hierarchy.
    /// </summary>
    Image lifeGauge2;
    RectTransform lifeGaugeRectTransform;     // lifeGaugeのrecttransform
    Vector3 defaultLifeGaugePosition; // LifeGaugeの初期位置

    // mikanの獲得度を示すゲージ
    GameObject mikanGauge;
    Image mikanGauge2;               // ゲージの中身
    Image mikanGauge3;               // ゲージの枠
    RectTransform mikanGaugeRectTransform;     // mikanGaugeのrecttransform
    Vector3 defaultMikanGaugePosition; //mikanGaugeの初期位置

    /// <summary>
    /// The array is indexed by mikanNorma − 3, so it needs four sprites to cover the norma range
    /// 3–6.
    /// </summary>
    [SerializeField, HideInInspector] Sprite[] mikanGauge3Sprites;


    Image gameOver;

    // -------

    [SerializeField] bool b = false;

    // mikan
    int mikan;
    public int Mikan {
        get { return mikan; }
        set {
            mikan = value;
        }
    }
    /// <summary>
    /// The Range attribute limits the Inspector to 3–6, which matches the four cases in
    /// ShowMikanGauge and the sprite index.
    /// </summary>
    [SerializeField, Range(3, 6)] int mikanNorma = 3;
    public bool openDoor = false;

    // Knock
    int knock;
    public int Knock {
        get {
            return knock;
        }
        set {
            knock = value;
        }
    }

    // Score
    int score;
    public int Score {
        get {
            return score;
        }
        set {
            score = value;
        }
    }
    int previousScore;
    Text scoreText;

    int hp = 3;
    public int HP {
        get { return hp; }
        set {
            // Values outside 0–3 are ignored rather than clamped; for example, setting −1 while hp
            // is 1 leaves hp at 1.
            hp = (0 <= value & value <= 3) ? value : hp;
        }
    }


    private void Start() {
        stageTime = 0;

        lifeGauge = GameObject.Find("lifeGauge");
        lifeGaugeRectTransform = lifeGauge.GetComponent<RectTransform>();
        lifeGauge2 = lifeGaugeRectTransform.GetChild(1).gameObject.GetComponent<Image>();
        defaultLifeGaugePosition = lifeGaugeRectTransform.localPosition;

        mikanGauge = GameObject.Find("mikanGauge");
        mikanGaugeRectTransform = mikanGauge.GetComponent<RectTransform>();
        mikanGauge2 = mikanGaugeRectTransform.GetChild(1).gameObject.GetComponent<Image>();
        mikanGauge3 = mikanGaugeRectTransform.GetChild(2).gameObject.GetComponent<Image>();
        defaultMikanGaugePosition = mikanGaugeRectTransform.localPosition;

        // The running score carries over between stages through Solvavan_Data.presentScore.
        previousScore = Solvavan_Data.presentScore;
        scoreText = GameObject.Find("scoreText").GetComponent<Text>();

        gameOver = GameObject.Find("gameOver").GetComponent<Image>();

        StartCoroutine(SceneChange.FadeOut());

        openDoor = false;
    }

    public void BeforeSceneChange() {
        Solvavan_Data.presentScore = score;
        if (b) {
            // Both branches pass false, so the scene is never reloaded from here. When b is set
            // the serialized next name is used; otherwise SceneChange picks the name.
            StartCoroutine(SceneChange.ChangeScene(false, next));
        } else {
            StartCoroutine(SceneChange.ChangeScene(false, "default"));
        }
    }

    /// <summary>
    /// Playerのhpが0になったらホワイトアウトさせて１秒くらい経ったらシーンをリロード
    /// </summary>
    public IEnumerator GameOver() {
        // isGameOver stops Update from switching control back on and from starting this coroutine
        // again every frame.
        canControll = false;
        isGameOver = true;

        while (true) {
            // Alpha rises by 1 per second, so a fully transparent image takes about one second to
            // become opaque.
            gameOver.color += Color.black * Time.deltaTime;

            if (gameOver.color.a >= 1.0f) {
                break;
            }

            yield return null;
        }

        yield return new WaitForSeconds(1);

        // Passing true makes ChangeScene reload the active scene.
        StartCoroutine(SceneChange.ChangeScene(true, "default"));
        yield break;
    }

    private void Update() {
        if (Input.GetKeyDown(KeyCode.P)) {
            // The P key starts a transition at any time and skips saving the score to
            // Solvavan_Data.
            StartCoroutine(SceneChange.ChangeScene(false, next));
        }

        stageTime += Time.deltaTime;

        // Control turns on half a second into the stage and stays off for good once the game is
        // over.
        if (0.5f < stageTime & !isGameOver) {
            canControll = true;
        }
        if (hp <= 0 & !isGameOver) {
            StartCoroutine(GameOver());
        }

        ShowLifeGauge();
        ShowMikanGauge();
        ShowScore();
    }

    void ShowScore() {
        // The score is rebuilt from scratch every frame, so values written through Score are
        // overwritten. For example, 10000 carried over plus 2 mikan and 1 knock gives 10000 + 8000
        // + 2000 = 20000.
        score = previousScore + (mikan * 4000) + (knock * 2000);
        scoreText.text = "<color=#ff8888ff><size=24>Score: </size></color>" + score.ToString();
    }

    void ShowMikanGauge() {
        mikanGauge3.sprite = mikanGauge3Sprites[mikanNorma - 3];


        switch (mikanNorma) {
            case 3:
                float[] mikanIcons3 = {
                    0.0f,
                    0.333f,
                    0.67f,
                    1
                };
                // Clamping the index keeps the gauge full once the count passes the norma; for
                // example, norma 4 with 6 mikan reads index 4 and gives 1.
                mikanGauge2.fillAmount = mikanIcons3[mikan <= mikanNorma ? mikan : mikanNorma];
                break;

            case 4:
                float[] mikanIcons4 = {
                    0.0f,
                    0.25f,
                    0.5f,
                    0.75f,
                    1
                };
                mikanGauge2.fillAmount = mikanIcons4[mikan <= mikanNorma ? mikan : mikanNorma];
                break;

            case 5:
                float[] mikanIcons5 = {
                    0.0f,
                    0.2f,
                    0.4f,
                    0.6f,
                    0.8f,
                    1
                };
                mikanGauge2.fillAmount = mikanIcons5[mikan <= mikanNorma ? mikan : mikanNorma];
                break;

            case 6:
                float[] mikanIcons6 = {
                    0.0f,
                    0.16f,
                    0.33f,
                    0.5f,
                    0.66f,
                    0.83f,
                    1.0f
                };
                mikanGauge2.fillAmount = mikanIcons6[mikan <= mikanNorma ? mikan : mikanNorma];
                break;
        }

        if (mikanNorma <= mikan) {
            mikanGauge2.color = new Color(
                mikanGauge2.color.r,
                (Mathf.Sin(Time.time * 500f * Mathf.Deg2Rad) + 1.3f) * 0.3f,
                mikanGauge2.color.b,
                1.0f
            );
        }

        if (mikanNorma <= mikan) {
            // openDoor is only ever set true here and is reset in Start.
            openDoor = true;
        }
    }

    void ShowLifeGauge() {
        // The HP setter keeps hp within 0–3, so these four cases cover every value it can hold.
        switch (hp) {
            case 3:
                lifeGauge2.fillAmount = 1.0f;
                lifeGauge2.color = new Color(0, 1, 0.5f, 0.8f);
                lifeGaugeRectTransform.localPosition = defaultLifeGaugePosition;
                break;
            case 2:
                lifeGauge2.fillAmount = 0.666f;
                lifeGauge2.color = new Color(0.3f, 1, 0.2f, 0.8f);
                lifeGaugeRectTransform.localPosition = defaultLifeGaugePosition;
                break;
            case 1:
                lifeGauge2.fillAmount = 0.333f;
                // Multiplying Color.red by the factor scales the alpha too, so brightness and
                // opacity pulse together between 0.5 and 0.9.
                lifeGauge2.color = Color.red * (Mathf.Sin(Time.time * 500f * Mathf.Deg2Rad) * 0.2f + 0.7f);
                // At one hp the gauge jitters by up to 5 units on each axis every frame, measured
                // from its stored position.
                lifeGaugeRectTransform.localPosition = defaultLifeGaugePosition + new Vector3(Random.value, Random.value, Random.value) * 5;
                break;
            case 0:
                lifeGauge2.fillAmount = 0.0f;
                lifeGaugeRectTransform.localPosition = defaultLifeGaugePosition;
                break;
        }
    }
}
