/*
 * Shows the fuller text of the hint chosen in the list screen, reached only once that hint's
 * HintMoreOpen flag has been set. Buttons go back to the game, the list or the first-level hint.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Layout_HintMore : L4_LayoutController
{
  static Dictionary<string, GameObject> GO = new Dictionary<string, GameObject>();
  TMPro.TextMeshPro titleTM;
  TMPro.TextMeshPro bodyTM;

  public override IEnumerator OnActiveLayout()
  {
    // Reads the same static listNumber as the first-level screen, so both screens show the same
    // hint.
    HintSettingBase hintData = HintSetting.GetHintData(Layout_HintList.listNumber);

    Layout_Game.roomGO = new Dictionary<string, GameObject>();
    Layout_Game.GetAllGameObject(gameObject);
    GO = Layout_Game.roomGO;

    L4_ClickEvent.SetOnPressEvent(GO["HeaderButtonBack"], () =>
    {
      ChangeLayout("Layout_Game");
    });

    L4_ClickEvent.SetOnPressEvent(GO["ButtonListBack"], () =>
    {
      ChangeLayout("Layout_HintList");
    });

    // Returns to the first-level text of the same hint, which is still held in listNumber.
    L4_ClickEvent.SetOnPressEvent(GO["ButtonHintBack"], () =>
    {
      ChangeLayout("Layout_Hint");
    });

    titleTM = GO["HintListNameText"].GetComponent<TMPro.TextMeshPro>();
    titleTM.text = hintData.hintTitle;

    bodyTM = GO["HintBodyText"].GetComponent<TMPro.TextMeshPro>();
    // This screen differs from the first-level one only in showing hintMoreDetail.
    bodyTM.text = hintData.hintMoreDetail;

    if (L4_BlackOutController.isBlackOuting)
    {
      L4_BlackOutController.FromBlack();
    }
    AdController.Check();

    yield return null;
  }
}
