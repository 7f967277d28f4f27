//モブエネミーの名前
public static class UnitNameData {

	/// <summary>
	/// Six names each, so valid indices are 0 to 5.
	/// </summary>
	public static string[] MensNameJp = {"アレン","ボルド","カイン","ダリル","エドガー","ゴードン"};

	public static string[] WomansNameJp = {"アリサ","ベラ","セシル","ディアナ","エマ","フィオナ"};
}
