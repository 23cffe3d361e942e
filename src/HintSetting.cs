/*
 * Holds the fixed hint table and gives it out either one hint at a time or as pages of seven. A
 * static constructor fills a dictionary keyed 1 to 18, and the three static methods read it:
 * GetHintData copies one entry for the detail screens, GetHintDataList slices one page for the
 * list screen, and GetMaxPage gives the page count for the arrow buttons. The paging maths assumes
 * the keys run from 1 to Count with no gaps, so new hints must take the next number.
 */
using System.Collections.Generic;
using UnityEngine;

public class HintSetting : MonoBehaviour
{
  /// <summary>
  /// Shared lookup of hint number to its texts; it is assigned once, in the static constructor, and
  /// only read after that.
  /// </summary>
  private static Dictionary<int, HintSettingBase> hintSetting;

  /// <summary>
  /// Returns a fresh object with the three strings copied, so changing the result does not touch
  /// the table; a number not in the table makes the dictionary indexer throw KeyNotFoundException.
  /// </summary>
  public static HintSettingBase GetHintData(int hintID)
  {
    return new HintSettingBase
    {
      hintTitle = hintSetting[hintID].hintTitle,
      hintDetail = hintSetting[hintID].hintDetail,
      hintMoreDetail = hintSetting[hintID].hintMoreDetail
    };
  }

  /// <summary>
  /// Returns the entries for a 1-based page of seven, keyed by hint number; unlike GetHintData
  /// these are the shared table objects, not copies.
  /// </summary>
  public static Dictionary<int, HintSettingBase> GetHintDataList(int page)
  {
    // First key on the page: page 1 gives 1, page 2 gives 8, page 3 gives 15.
    int startNo = (7 * (page - 1)) + 1;

    Dictionary<int, HintSettingBase> hintPageData = new Dictionary<int, HintSettingBase>();

    // Walks at most seven keys; on page 3 with 18 hints it takes 15 to 18 and stops at 19 through
    // the check below.
    for (int key = startNo; key <= (startNo + 6); key ++)
    {
      // Stops at the end of the table, which only works because the keys are contiguous from 1; a
      // page of 0 or below gives keys under 1 that pass this check and then throw on lookup.
      if(key > hintSetting.Count)
      {
        break;
      }

      hintPageData[key] = hintSetting[key];
    }

    return hintPageData;
  }

  /// <summary>
  /// Ceiling of the hint count divided by seven: 18 hints gives 3 pages, 14 gives 2, and an empty
  /// table would give 0.
  /// </summary>
  public static int GetMaxPage()
  {
    int res;

    res = hintSetting.Count;

    // An exact multiple of seven needs no extra partly filled page.
    if((res % 7) == 0)
    {
      res = res / 7;
    }
    else
    {
      res = (res / 7) + 1;
    }

    return res;
  }

  /// <summary>
  /// Runs once, before any static member of the class is first used, so the table always exists by
  /// the time the list or detail screens read it.
  /// </summary>
  static HintSetting()
  {
    Dictionary<int, HintSettingBase> setting = new Dictionary<int, HintSettingBase>();

    setting.Add(1, new HintSettingBase
    {
      hintTitle = "屋根裏をでるには",
      hintDetail = "床のカーペットをめくります。\n窓にあるコインも入手しましょう",
      hintMoreDetail = "床板のビスをコインで外し、鉄板を壺の中から入手した鉄の棒で外します。"
    });

    setting.Add(2, new HintSettingBase
    {
      hintTitle = "変装の仕方",
      hintDetail = "椅子の上",
      hintMoreDetail = "猫耳を入手しましょう"
    });

    setting.Add(3, new HintSettingBase
    {
      hintTitle = "酒場で倒れている猫",
      hintDetail = "休憩所の机にある猫缶が開けれれば",
      hintMoreDetail = "倉庫の木箱から錆びた缶切り。\nショップで金のコインを使いヤスリを入手。これを合成します"
    });

    setting.Add(4, new HintSettingBase
    {
      hintTitle = "福引所の棚にある謎",
      hintDetail = "酒場で倒れている猫を助けるとスロットが回せます。\n謎をやるには手に入れた人形を使いましょう。\nヒントは、足置きマット",
      hintMoreDetail = "足置きマットはスロットの絵柄の見方になります。\n青・赤・緑・赤・青・緑\nの順で人形をタップしましょう"
    });

    setting.Add(5, new HintSettingBase
    {
      hintTitle = "会計所の扉の開け方",
      hintDetail = "福引所の棚の謎を解き、手に入れた金属の部品を何かに使うと・・・",
      hintMoreDetail = "休憩所の棚にある箱に使うと曲がった金属になります。\nこれが鍵になります"
    });

    setting.Add(6, new HintSettingBase
    {
      hintTitle = "刺身を欲する猫①",
      hintDetail = "調理場の野菜箱と流しの間に光るものがあります",
      hintMoreDetail = "手では届かないので、鉄の棒を使って取りましょう"
    });

    setting.Add(7, new HintSettingBase
    {
      hintTitle = "刺身を欲する猫②",
      hintDetail = "フォークの形に注目",
      hintMoreDetail = "休憩所の棚にある扉をフォークで開けます。\n鱗取りを調理場にある魚に使いましょう"
    });

    setting.Add(8, new HintSettingBase
    {
      hintTitle = "秘密の部屋の戸棚の謎",
      hintDetail = "刺身を欲する猫の問題を解決して秘密の部屋に入ります。\n棚に書かれた模様は左右を繋げてる感じですね",
      hintMoreDetail = "調理場の菜箸の模様が答えです。\n「左上：赤」「左下：緑」\n「右上：黄」「右下：青」"
    });

    setting.Add(9, new HintSettingBase
    {
      hintTitle = "射的の謎",
      hintDetail = "倉庫にいる長靴を無くした猫からもらった「パチンコ」を選択した状態でないとできません。",
      hintMoreDetail = "答えは「1・9.・11」\n「3・7・11」\n「5・7・9」"
    });

    setting.Add(10, new HintSettingBase
    {
      hintTitle = "ねこまんまの作り方",
      hintDetail = "酒場にあるカゴから爪とぎを手に入れ、休憩所の柱に使います",
      hintMoreDetail = "爪とぎ猫に鰹節を使用します。\n調理場で手に入れたごはんと合成しましょう"
    });

    setting.Add(11, new HintSettingBase
    {
      hintTitle = "VIPルームの天井",
      hintDetail = "ロックの解錠は金庫の中です。\n金庫の取っ手になりそうなアイテムは無いですか？",
      hintMoreDetail = "鱗取りで金庫をあけましょう。\nこの部屋のタンスの横に猫の手があるので天井に使いましょう"
    });

    setting.Add(12, new HintSettingBase
    {
      hintTitle = "屋根裏の宝箱の謎",
      hintDetail = "宝箱にかかれているマークは？",
      hintMoreDetail = "猫の手で謎を開放。\n謎の答えは、窓の城を双眼鏡で見ると書かれています。\n「9・1・6」"
    });

    setting.Add(13, new HintSettingBase
    {
      hintTitle = "食糧庫の謎",
      hintDetail = "コック猫に猫のピアスを渡すとできるようになります。\nヒントはメニューです。",
      hintMoreDetail = "酒場のメニューボードが答えです。\n「ヒラメ・エビ・タコ」"
    });

    setting.Add(14, new HintSettingBase
    {
      hintTitle = "寝てる猫の起こし方",
      hintDetail = "食糧庫の謎を解いて手に入れたゼンマイ。\nどこかに差し込めそうですね",
      hintMoreDetail = "休憩所の箱に使い、中からホイッスルを入手します。\nこれで起こしましょう"
    });

    setting.Add(15, new HintSettingBase
    {
      hintTitle = "棚の上で横たわる猫①",
      hintDetail = "まずはVIPルームで寝てる猫を起こし、床に落ちた福引券を入手しましょう",
      hintMoreDetail = "福引で当たった商品を欲しがる猫が野次馬の中にいるので渡しましょう"
    });

    setting.Add(16, new HintSettingBase
    {
      hintTitle = "棚の上で横たわる猫②",
      hintDetail = "猫の寝そべっている位置がちょっと高いですね。",
      hintMoreDetail = "猫の手とおもちゃを合成すると、ねこじゃらしになります。これを使いましょう"
    });

    setting.Add(17, new HintSettingBase
    {
      hintTitle = "カーテンが閉まった箱",
      hintDetail = "屋根裏にあるカーテンが閉まった箱ですが、両サイドに何かはめれそうですね",
      hintMoreDetail = "猫の板を使います。1枚は休憩所の横たわった猫が床に落とす。1枚はVIPルームの机の下に落ちてます。"
    });

    setting.Add(18, new HintSettingBase
    {
      hintTitle = "表彰台の謎",
      hintDetail = "猫の形に注目しましょう",
      hintMoreDetail = "休憩所の棚の瓶、秘密の部屋の壁紙、VIPルームの椅子、答えは、\n1位：青、2位：橙、3位：黄"
    });

    // The static field is set only after all entries are added, so readers never see a partly
    // filled table.
    hintSetting = setting;
  }
}

/// <summary>
/// Data holder for one hint: the title shown in the list, the first-level text and the fuller text
/// shown on the second detail screen.
/// </summary>
public class HintSettingBase
{
  public string hintTitle;
  public string hintDetail;
  public string hintMoreDetail;
}
