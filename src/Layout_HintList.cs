/*
 * Lists the hints seven per page with left and right arrows, keeping the page and the chosen hint
 * in static fields that the detail screens read. Each row is cloned from a hidden template under
 * ListParent, and HintSet clears and rebuilds the rows whenever the page changes. A hint not yet
 * unlocked opens the rewarded movie popup; Update then polls AdController.watchMovie and, once it
 * is set, stores the unlock flag for listNumber and opens the hint screen.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Layout_HintList : L4_LayoutController
{
  static Dictionary<string, GameObject> GO = new Dictionary<string, GameObject>();
  public static SpriteManager spriteManager;

  /// <summary>
  /// Static, so the last page viewed is kept when the list is opened again.
  /// </summary>
  public static int page = 1;
  /// <summary>
  /// Hint number the detail screens read; 0 until a row is tapped.
  /// </summary>
  public static int listNumber;

  int hintCount = 20;

  public override IEnumerator OnActiveLayout()
  {
    Layout_Game.roomGO = new Dictionary<string, GameObject>();
    Layout_Game.GetAllGameObject(gameObject);
    GO = Layout_Game.roomGO;
    spriteManager = (L4_Asset.Load("GameUISprite_SpriteManager", typeof(GameObject)) as GameObject).GetComponent<SpriteManager>();

    L4_ClickEvent.SetOnPressEvent(GO["HeaderButtonBack"], () =>
    {
      ChangeLayout("Layout_Game");
    });

    // The arrows change the page without a bounds check; DirectionByPage hides the arrow that
    // would leave the valid range.
    L4_ClickEvent.SetOnClickEvent(GO["Left"], () =>
    {
      page--;
      HintSet();
    }, false);

    L4_ClickEvent.SetOnClickEvent(GO["Right"], () =>
    {
      page++;
      HintSet();
    }, false);

    HintSet();

    Layout_Game.showHint = true;
    // Counts how often the list has been opened, stored in the user settings.
    UserData.setting["showHintCount"]++;

    if (L4_BlackOutController.isBlackOuting)
    {
      L4_BlackOutController.FromBlack();
    }
    AdController.Check();

    yield return null;
  }
  void Update()
  {
    if (AdController.watchMovie == false)
    {
      return;
    }

    MovieFinishAction();
  }
  /// <summary>
  /// The static lookup GO must already be filled by OnActiveLayout, since every object here is
  /// found through it.
  /// </summary>
  public static void HintSet()
  {
    DeleteList();

    Dictionary<int, HintSettingBase> hintPageData = HintSetting.GetHintDataList(page);

    GameObject baseGO = GO["ListBase"];
    Transform listParentTF = GO["ListParent"].transform;
    List<Transform> notOpenList = new List<Transform>();
    // The template stays hidden so only the clones appear as rows.
    baseGO.SetActive(false);

    int i = 1;
    // Cleared so no earlier choice carries over until a row is tapped.
    listNumber = 0;

    foreach (KeyValuePair<int, HintSettingBase> KV in hintPageData)
    {
      GameObject item = GameObject.Instantiate(baseGO);
      item.transform.parent = listParentTF;
      item.SetActive(true);
      // Rows are 118 units apart from y = 346 for the first; the seventh sits at 464 - 7 × 118 =
      // -362.
      item.transform.localPosition = new Vector3(0, 464 - (i * 118), -1.0f);
      item.name = "Hint" + KV.Key;
      item.transform.Find("ListText").GetComponent<TMPro.TextMeshPro>().text = KV.Key + ". " + KV.Value.hintTitle;

      // Rows already unlocked get the other background sprite so they stand out.
      if (UserData.flags["HintOpen_" + KV.Key])
      {
        item.transform.Find("List").GetComponent<SpriteRenderer>().sprite = spriteManager.GetSprite("HintListBaseAfter");
      }

      // ヒント内容の表示
      L4_ClickEvent.SetOnClickEvent(item, () =>
      {
        // Each row's handler captures its own KV, since C# gives every foreach iteration a fresh
        // variable.
        listNumber = KV.Key;

        if(!UserData.flags["HintOpen_" + listNumber])
        {
          Popup_ShowMovie.View(listNumber);
        }
        else
        {
          ChangeLayout("Layout_Hint");
        }
      }, false);

      i++;
      // Runs for each row with the same page, so an empty page leaves the arrows as they were.
      DirectionByPage(page);
    }
  }

  /// <summary>
  /// Page 1 hides Left and shows Right, and the last page hides Right and shows Left, so a
  /// single-page list hides just Left.
  /// </summary>
  static void DirectionByPage(int nowPage)
  {
    if(nowPage == 1)
    {
      GO["Left"].SetActive(false);
      GO["Right"].SetActive(true);
    }
    else if(nowPage == HintSetting.GetMaxPage())
    {
      GO["Right"].SetActive(false);
      GO["Left"].SetActive(true);
    }
    else
    {
      GO["Left"].SetActive(true);
      GO["Right"].SetActive(true);
    }
  }

  /// <summary>
  /// Unity's Destroy removes the objects at the end of the frame, so walking the children while
  /// destroying them is fine; the new rows are cloned in the same frame.
  /// </summary>
  static void DeleteList()
  {
    Transform listParentTF = GO["ListParent"].transform;
    int listCount = listParentTF.childCount;

    if(listCount != 0)
    {
      foreach(Transform listTF in listParentTF)
      {
        GameObject.Destroy(listTF.gameObject);
      }
    }
  }

  /// <summary>
  /// Same pattern as the hint screen: the flag is set and watchMovie reset before the switch, so it
  /// runs once per finished movie.
  /// </summary>
  void MovieFinishAction()
  {
    UserData.flags["HintOpen_" + listNumber] = true;
    AdController.watchMovie = false;
    ChangeLayout("Layout_Hint");
  }
}
