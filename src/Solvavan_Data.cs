/// <summary>
/// Data that lives on between scenes: the score carried into the next stage, and the number of
/// stages.
/// </summary>
public static class Solvavan_Data {

    // 次のステージに持ち越すスコア
    public static int presentScore = 0;

    // ステージ数（Stage1～Stage12）
    public const int StageCount = 12;
}
