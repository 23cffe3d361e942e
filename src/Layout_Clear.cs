/*
 * Clear-screen layout. On activation it binds the top-page button to the title layout and three
 * buttons to the store, other-app and banner URLs. It then hides the banner ad, lifts any blackout
 * and calls AdController.Check.
 */
using System.Collections;
using UnityEngine;

//----------------------------------------------------
// ・クリア表示場面・レイアウト
//----------------------------------------------------
public class Layout_Clear : L4_LayoutController
{
	// コンストラクタ
	public Layout_Clear()
	{
	}
	
	// レイアウト開始時処理
	public override IEnumerator OnActiveLayout()
	{
        //トップページへ戻る
        L4_ClickEvent.SetOnPressEvent(transform.Find("GoToTop"), () =>
        {
            L4_LayoutController.ChangeLayout("Layout_Title");
        }, true);
        //レビュー
        L4_ClickEvent.SetOnPressEvent(transform.Find("Review"), () =>
        {
            Application.OpenURL(URL.GetStoreURL());
        }, true);
        //他アプリ
        L4_ClickEvent.SetOnPressEvent(transform.Find("OtherApp"), () =>
        {
            Application.OpenURL(URL.OtherAppURL());
        }, true);
        //バナー
        L4_ClickEvent.SetOnPressEvent(transform.Find("Banner"), () =>
        {
            Application.OpenURL(URL.HelpTheCat1URL());
        }, true);

        AdController.HideBanner();

        // FromBlack is called only while a blackout is active, so arriving without a fade leaves
        // the screen as it is.
        if (L4_BlackOutController.isBlackOuting)
        {
            L4_BlackOutController.FromBlack();
        }
        AdController.Check();

        yield return null;
	}
}
