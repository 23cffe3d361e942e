//----------------------------------------------------
// ・エラー処理表示場面・レイアウト
//----------------------------------------------------
public class Layout_Exception : L4_LayoutController
{
	// コンストラクタ
	public Layout_Exception()
	{
	}
}
