/*
 * Runs one stage's HUD and flow every frame. Update advances a timer, allows control after half a
 * second, starts the game-over sequence once hp reaches zero, and then redraws the life gauge, the
 * mikan gauge and the score. Start must run first, because it finds the UI objects by name and
 * caches their child Images and starting positions for the Show methods. The HP, Mikan and Knock
 * setters are the inputs. CanControll and openDoor are what it exposes.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System;

public class galnerex_StageManager : MonoBehaviour
{
    //進行管理
    private bool canControll;
    public bool CanControll
    {
        get { return canControll; }
    }
    private float stageTime;
    private bool isGameOver;


    //UIの管理


    private GameObject lifeGauge;
    private Image lifeGauge2;
    private RectTransform lifeGaugeRectTransform;
    private Vector3 defaultLifeGaugePosition;

    // みかんゲージ関係
    private GameObject mikanGauge;
    private Image mikanGauge2;
    private Image mikanGauge3;
    private RectTransform mikanGaugeRectTransform;
    private Vector3 defaultMikanGaugePosition;
    /// <summary>
    /// Indexed by mikanNorma - 3, so norma 3–6 needs entries 0–3.
    /// </summary>
    [SerializeField] private Sprite[] mikanGauge3Sprites;

    //Mikanカウント管理
    [SerializeField]
    [Range(3, 6)]
    private int mikanNorma = 3;

    //ゲームオーバー
    private Image gameOver;

    //スコア
    private Text scoreText;//スコアテキスト
    int score;
    public int Score
    {
        get { return score; }
        set { score = value; }
    }

    //HPゲージ関係
    private int hp = 3;
    public int HP {
        get { return hp; }
        // Out-of-range values are ignored. For example, setting -1 while hp is 1 leaves hp at 1.
        set{hp = 0 <= value & value <= 3 ? value : hp;}
     }

    //みかんの数
    private int mikan;
    public int Mikan
    {
        get { return mikan; }
        set { mikan = value; }
    }

    //敵倒した数
    private int knock;
    public int Knock
    {
        get { return knock; }
        set { knock = value; }
    }

    //スコア前回値
    int previousScore;

    void Start()
    {
        //進行管理
        stageTime = 0;

        //HPゲージ
        lifeGauge = GameObject.Find("lifeGauge");
        lifeGaugeRectTransform = lifeGauge.GetComponent<RectTransform>();
        // Child order matters: the second child must hold the fill Image.
        lifeGauge2 = lifeGaugeRectTransform.GetChild(1).gameObject.GetComponent<Image>();
        // Kept so the position can be restored after the low-hp shake.
        defaultLifeGaugePosition = lifeGaugeRectTransform.localPosition;

        //みかんゲージ
        mikanGauge = GameObject.Find("mikanGauge");
        mikanGaugeRectTransform = mikanGauge.GetComponent<RectTransform>();
        mikanGauge2 = mikanGaugeRectTransform.GetChild(1).gameObject.GetComponent<Image>();
        mikanGauge3 = mikanGaugeRectTransform.GetChild(2).gameObject.GetComponent<Image>();
        defaultMikanGaugePosition = mikanGaugeRectTransform.localPosition;



        //ゲームオーバー
        previousScore = Solvavan_Data.presentScore;
        scoreText = GameObject.Find("scoreText").GetComponent<Text>();
        gameOver = GameObject.Find("gameOver").GetComponent<Image>();


        StartCoroutine(SceneChange.FadeOut());

    }

    public void BeforeSceneChange()
    {
        // Stores the score so the next scene can start from it.
        Solvavan_Data.presentScore=score;
        StartCoroutine(SceneChange.ChangeScene(false,"default"));
    }

    //ゲームオーバー演出
    public IEnumerator GameOver()
    {

        //操作不能に
        canControll = false;

        isGameOver = true;

        while (true)
        {
            // Color.black is (0,0,0,1), so only alpha rises. Starting from 0, it reaches 1 after
            // about one second.
            gameOver.color = gameOver.color + Color.black * Time.deltaTime;
            if (gameOver.color.a >= 1) break;

            yield return null;
        }
        yield return new WaitForSeconds(1f);
        // Waits one extra second at full opacity before the scene changes.
        StartCoroutine(SceneChange.ChangeScene(true, "default"));

    }
    void Update()
    {
        stageTime += Time.deltaTime;

        if (Input.GetKeyDown(KeyCode.Z))//テスト用　リザルト画面遷移
        {
            BeforeSceneChange();
        }


        //操作可能になるまで少し待つ
        if (0.5f < stageTime & !isGameOver)
        {
            // Once isGameOver is set, control is never turned back on.
            canControll = true;
        }

        //HPゲージがヌルになったとき、ゲームオーバー演出
        if (hp <= 0 & !isGameOver)
        {
            // GameOver sets isGameOver before its first yield, so the coroutine starts only once.
            StartCoroutine(GameOver());
        }

        ShowLifeGauge();
        ShowMikanGauge();

        //スコア計算
        ShowScore();
    }
    //スコア計算
    void ShowScore()
    {
        //スコア計算式
        score = previousScore +  mikan * 4000 + knock * 2000;
        // For example, previousScore 1000, mikan 2 and knock 3 give 1000+8000+6000 = 15000.
        scoreText.text = "<color=#ff8888ff><size=24>Score: </size></color>" + score.ToString();
    }

    public bool openDoor=false;

    private void ShowMikanGauge()
    {
        // A norma of 5 picks sprite index 2.
        mikanGauge3.sprite = mikanGauge3Sprites[mikanNorma - 3];

        switch (mikanNorma)
        {
            case 3:
                float[] fill3 = { 0, 0.333f, 0.67f, 1 };
                // The index is capped at the norma, so 4 mikan against norma 3 reads fill3[3] = 1.
                mikanGauge2.fillAmount = (mikan <= mikanNorma) ? fill3[mikan] : fill3[mikanNorma];
                break;
            case 4:
                float[] fill4 = { 0, 0.25f, 0.5f, 0.75f, 1 };
                mikanGauge2.fillAmount = (mikan <= mikanNorma) ? fill4[mikan] : fill4[mikanNorma];
                break;
            case 5:
                float[] fill5 = { 0, 0.2f, 0.4f, 0.6f, 0.8f, 1 };
                mikanGauge2.fillAmount = (mikan <= mikanNorma) ? fill5[mikan] : fill5[mikanNorma];
                break;
            case 6:
                float[] fill6 = { 0, 0.16f, 0.33f, 0.5f, 0.66f, 0.83f, 1 };
                mikanGauge2.fillAmount = (mikan <= mikanNorma) ? fill6[mikan] : fill6[mikanNorma];
                break;
        }

        //みかんが規定数達したら色を変更
        if (mikanNorma <= mikan)
        {
            // The green channel pulses between about 0.09 and 0.69 over a 0.72-second period (500
            // degrees per second).
            mikanGauge2.color = new Color(mikanGauge2.color.r, (Mathf.Sin(Time.time * 500 * Mathf.Deg2Rad) + 1.3f) * 0.3f, mikanGauge2.color.b, 1);
        }
        if (mikanNorma == mikan)
        {
            // Set only when the count equals the norma exactly, and never cleared here.
            openDoor = true;
        }

    }
    private void ShowLifeGauge()
    {
        switch (hp)
        {
            case 3:
                lifeGauge2.fillAmount = 1f;
                lifeGauge2.color = new Color(0f, 1f, 0.5f, 0.8f);
                lifeGaugeRectTransform.localPosition = defaultLifeGaugePosition;
                break;
            case 2:
                lifeGauge2.fillAmount = 0.666f;
                lifeGauge2.color = new Color(0.3f, 1f, 0.2f, 0.8f);
                lifeGaugeRectTransform.localPosition = defaultLifeGaugePosition;
                break;
            case 1:
                lifeGauge2.fillAmount = 0.333f;
                // Multiplying scales alpha too, so red and opacity pulse between 0.5 and 0.9.
                lifeGauge2.color = Color.red * (Mathf.Sin(Time.time * 500 * Mathf.Deg2Rad) * 0.2f + 0.7f);
                // Each axis gets a new random offset of 0–5 every frame, so the gauge shakes in
                // the positive direction only.
                lifeGaugeRectTransform.localPosition = defaultLifeGaugePosition + new Vector3(UnityEngine.Random.value, UnityEngine.Random.value, UnityEngine.Random.value) * 5;
                break;
            case 0:
                lifeGauge2.fillAmount = 0f;
                // The color is left unchanged, keeping whatever the previous hp case set.
                lifeGaugeRectTransform.localPosition = defaultLifeGaugePosition;
                break;

        }
    }
}
