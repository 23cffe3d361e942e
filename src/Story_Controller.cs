using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Builds on L4_LayoutController. Find, SetAnimation, StopAnimation and ChangeLayout are called
/// here without being declared, and OnActiveLayout overrides the base class's coroutine of that
/// name.
/// </summary>
public class Story_Controller : L4_LayoutController
{ 

    /// <summary>
    /// Atlas for the heroine's face layers, looked up by keys such as Airi_Ikari_Eye or
    /// Airi_Ikari_Lip_Close; loaded once in OnActiveLayout.
    /// </summary>
    SpriteManager character1SpriteManager;
    /// <summary>
    /// Atlas for cat icons on lines with an empty face, looked up by the line's icon name such as
    /// Nagagutsu1.
    /// </summary>
    SpriteManager iconSpriteManager;
    SpriteManager gameUISpriteManager;
    /// <summary>
    /// Public static flag, readable from other classes. It is set true when the layout activates
    /// and set false by the tap that follows the last line.
    /// </summary>
    public static bool isStory = false;
    /// <summary>
    /// Script table. The outer key is the scene number read through storyNumber; the inner key is
    /// the line number, counted from 1 with no gaps, because Tap ends the scene once nowLine passes
    /// the inner Count and ProcessOneLine indexes by nowLine directly. A line with a face shows the
    /// heroine's portrait and lip-syncs. A line with an empty face and an icon shows a cat icon
    /// instead. An empty voiceFileName or se plays nothing, and background is empty, the literal
    /// Black, or a sprite name.
    /// </summary>
    public static Story.StorySetting storySetting = new Story.StorySetting()
    {
        storyData = new Dictionary<int, Dictionary<int, Story.StoryLineSetting>>()
        {
            {1, new Dictionary<int, Story.StoryLineSetting>()
                {
                    {1, new Story.StoryLineSetting(){voiceFileName = "1", charaName = "Airi", face = "Ikari", mainText = "ついに見つけたわ！", icon = string.Empty, background = string.Empty, se = string.Empty}},
                    {2, new Story.StoryLineSetting(){voiceFileName = "2", charaName = "Airi", face = "Ikari", mainText = "猫が２足歩行で歩き、集会を開いてる場所。", icon = string.Empty, background = string.Empty, se = string.Empty}},
                    {3, new Story.StoryLineSetting(){voiceFileName = "3", charaName = "Airi", face = "Ikari", mainText = "通称『ねこハウス』！！", icon = string.Empty, background = string.Empty, se = string.Empty}},
                    {4, new Story.StoryLineSetting(){voiceFileName = "4", charaName = "Airi", face = "Ikari", mainText = "この名探偵愛里（あいり）が、その秘密を全部暴いてあげる♪", icon = string.Empty, background = string.Empty, se = string.Empty}},
                }
            },
            {2, new Dictionary<int, Story.StoryLineSetting>()
                {
                    {1, new Story.StoryLineSetting(){voiceFileName = "5", charaName = "Airi", face = "Warai", mainText = "猫耳ゲ～ット！", icon = string.Empty, background = string.Empty, se = string.Empty}},
                    {2, new Story.StoryLineSetting(){voiceFileName = "6", charaName = "Airi", face = "Normal", mainText = "とりあえず耳さえつけておけばバレないわよね。", icon = string.Empty, background = string.Empty, se = string.Empty}},
                    {3, new Story.StoryLineSetting(){voiceFileName = "7", charaName = "Airi", face = "Normal", mainText = "猫って、なんか適当そうだし！", icon = string.Empty, background = string.Empty, se = string.Empty}},
                    {4, new Story.StoryLineSetting(){voiceFileName = "8", charaName = "Airi", face = "Warai", mainText = "これでよしっと♪", icon = string.Empty, background = string.Empty, se = string.Empty}},
                }
            },
            {3, new Dictionary<int, Story.StoryLineSetting>()
                {
                    {1, new Story.StoryLineSetting(){voiceFileName = "9", charaName = "Airi", face = "Kanashimi", mainText = "いった～い！", icon = string.Empty, background = string.Empty, se = string.Empty}},
                    {2, new Story.StoryLineSetting(){voiceFileName = "10", charaName = "Airi", face = "Ikari", mainText = "何でいきなりロープが切れるのよ！", icon = string.Empty, background = string.Empty, se = string.Empty}},
                    {3, new Story.StoryLineSetting(){voiceFileName = "11", charaName = "Airi", face = "Komari", mainText = "・・・", icon = string.Empty, background = string.Empty, se = string.Empty}},
                    {4, new Story.StoryLineSetting(){voiceFileName = "12", charaName = "Airi", face = "Kanashimi", mainText = "最近、甘いものだって我慢…", icon = string.Empty, background = string.Empty, se = string.Empty}},
                    {5, new Story.StoryLineSetting(){voiceFileName = "13", charaName = "Airi", face = "Kanashimi", mainText = "しようと思ってるし、", icon = string.Empty, background = string.Empty, se = string.Empty}},
                    {6, new Story.StoryLineSetting(){voiceFileName = "14", charaName = "Airi", face = "Kanashimi", mainText = "ジョギングだって…", icon = string.Empty, background = string.Empty, se = string.Empty}},
                    {7, new Story.StoryLineSetting(){voiceFileName = "15", charaName = "Airi", face = "Kanashimi", mainText = "明日から始めようと思ってるし…。", icon = string.Empty, background = string.Empty, se = string.Empty}},
                    {8, new Story.StoryLineSetting(){voiceFileName = "16", charaName = "Airi", face = "Ikari", mainText = "えぇ～い！！そんな事はどうだっていいのよ！", icon = string.Empty, background = string.Empty, se = string.Empty}},
                    {9, new Story.StoryLineSetting(){voiceFileName = "17", charaName = "Airi", face = "Warai", mainText = "まずは探索♪ 探索♪", icon = string.Empty, background = string.Empty, se = string.Empty}},
                }
            },
            {4, new Dictionary<int, Story.StoryLineSetting>()
                {
                    {1, new Story.StoryLineSetting(){voiceFileName = "18", charaName = "Airi", face = "Odoroki", mainText = "どうしたの！？", icon = string.Empty, background = string.Empty, se = string.Empty}},
                    {2, new Story.StoryLineSetting(){voiceFileName = "19", charaName = "Airi", face = "Ikari", mainText = "（あっ！？、いまの愛里は猫だったわ！）", icon = string.Empty, background = string.Empty, se = string.Empty}},
                    {3, new Story.StoryLineSetting(){voiceFileName = "20", charaName = "Airi", face = "Tere", mainText = "ど、どうしたのかにゃ？（始めての猫言葉でちょっと恥ずかしい）", icon = string.Empty, background = string.Empty, se = string.Empty}},
                    {4, new Story.StoryLineSetting(){voiceFileName = string.Empty, charaName = string.Empty, face = string.Empty, mainText = "実は、家主の娘さんの長靴を履いて", icon = "Nagagutsu1", background = string.Empty, se = string.Empty}},
                    {5, new Story.StoryLineSetting(){voiceFileName = string.Empty, charaName = string.Empty, face = string.Empty, mainText = "冒険に出ていたのですが、片方なくしてしまって…", icon = "Nagagutsu1", background = string.Empty, se = string.Empty}},
                    {6, new Story.StoryLineSetting(){voiceFileName = string.Empty, charaName = string.Empty, face = string.Empty, mainText = "あれが見つからにゃいと…", icon = "Nagagutsu1", background = string.Empty, se = string.Empty}},
                    {7, new Story.StoryLineSetting(){voiceFileName = "21", charaName = "Airi", face = "Normal", mainText = "わかったわ、見つけたら持ってくるにゃ！", icon = string.Empty, background = string.Empty, se = string.Empty}},
                    {8, new Story.StoryLineSetting(){voiceFileName = string.Empty, charaName = string.Empty, face = string.Empty, mainText = "よろしくお願いしますにゃ～！", icon = "Nagagutsu1", background = string.Empty, se = string.Empty}},
                }
            },
            {5, new Dictionary<int, Story.StoryLineSetting>()
                {
                    {1, new Story.StoryLineSetting(){voiceFileName = "22", charaName = "Airi", face = "Warai", mainText = "あったにゃ～♪これかにゃ？？", icon = string.Empty, background = string.Empty, se = string.Empty}},
                    {2, new Story.StoryLineSetting(){voiceFileName = string.Empty, charaName = string.Empty, face = string.Empty, mainText = "ありがとうございます！！！", icon = "Nagagutsu2", background = string.Empty, se = string.Empty}},
                    {3, new Story.StoryLineSetting(){voiceFileName = string.Empty, charaName = string.Empty, face = string.Empty, mainText = "実はここ３ヵ月、食事がずっと\nカリカリフードで…", icon = "Nagagutsu2", background = string.Empty, se = string.Empty}},
                    {4, new Story.StoryLineSetting(){voiceFileName = string.Empty, charaName = string.Empty, face = string.Empty, mainText = "原因はコレしかないと悩んでたにゃ…。", icon = "Nagagutsu2", background = string.Empty, se = string.Empty}},
                    {5, new Story.StoryLineSetting(){voiceFileName = "23", charaName = "Airi", face = "Kanashimi", mainText = "家主さん、結構根に持つタイプなのね。。", icon = string.Empty, background = string.Empty, se = string.Empty}},
                    {6, new Story.StoryLineSetting(){voiceFileName = string.Empty, charaName = string.Empty, face = string.Empty, mainText = "これで今夜はお魚決定にゃ！", icon = "Nagagutsu2", background = string.Empty, se = string.Empty}},
                    {7, new Story.StoryLineSetting(){voiceFileName = string.Empty, charaName = string.Empty, face = string.Empty, mainText = "本当に助かったにゃ～！", icon = "Nagagutsu2", background = string.Empty, se = string.Empty}},
                    {8, new Story.StoryLineSetting(){voiceFileName = "24", charaName = "Airi", face = "Warai", mainText = "よかったにゃー♪", icon = string.Empty, background = string.Empty, se = string.Empty}},
                    {9, new Story.StoryLineSetting(){voiceFileName = "25", charaName = "Airi", face = "Kanashimi", mainText = "（多分、飼い主はセールでまとめ買いしたのね）", icon = string.Empty, background = string.Empty, se = string.Empty}},
                    {10, new Story.StoryLineSetting(){voiceFileName = "26", charaName = "Airi", face = "Kanashimi", mainText = "（残念だけど、今夜もカリカリよ…）", icon = string.Empty, background = string.Empty, se = string.Empty}},
                }
            },
            {6, new Dictionary<int, Story.StoryLineSetting>()
                {
                    {1, new Story.StoryLineSetting(){voiceFileName = "27", charaName = "Airi", face = "Komari", mainText = "（ふぅ、また困ってそうな猫がいるわね）", icon = string.Empty, background = string.Empty, se = string.Empty}},
                    {2, new Story.StoryLineSetting(){voiceFileName = "28", charaName = "Airi", face = "Warai", mainText = "どうしたのかにゃ？？", icon = string.Empty, background = string.Empty, se = string.Empty}},
                    {3, new Story.StoryLineSetting(){voiceFileName = string.Empty, charaName = string.Empty, face = string.Empty, mainText = "急な団体さんの予約が入って、食材が足りないにゃ…", icon = "Cook2", background = string.Empty, se = string.Empty}},
                    {4, new Story.StoryLineSetting(){voiceFileName = string.Empty, charaName = string.Empty, face = string.Empty, mainText = "お魚を釣りに行きたいんですが、釣り針が見つからないにゃ～", icon = "Cook2", background = string.Empty, se = string.Empty}},
                    {5, new Story.StoryLineSetting(){voiceFileName = "29", charaName = "Airi", face = "Komari", mainText = "（急な予約って本当に困るわね）", icon = string.Empty, background = string.Empty, se = string.Empty}},
                    {6, new Story.StoryLineSetting(){voiceFileName = "30", charaName = "Airi", face = "Normal", mainText = "わかったわ、愛里に任せておいて！", icon = string.Empty, background = string.Empty, se = string.Empty}},
                    {7, new Story.StoryLineSetting(){voiceFileName = "31", charaName = "Airi", face = "Ikari", mainText = "見つけ次第またくるにゃ！", icon = string.Empty, background = string.Empty, se = string.Empty}},
                    {8, new Story.StoryLineSetting(){voiceFileName = string.Empty, charaName = string.Empty, face = string.Empty, mainText = "よろしく頼みますにゃ～", icon = "Cook2", background = string.Empty, se = string.Empty}},
                }
            },
            {7, new Dictionary<int, Story.StoryLineSetting>()
                {
                    {1, new Story.StoryLineSetting(){voiceFileName = "32", charaName = "Airi", face = "Normal", mainText = "これ、釣り針にならないかにゃ？", icon = string.Empty, background = string.Empty, se = string.Empty}},
                    {2, new Story.StoryLineSetting(){voiceFileName = string.Empty, charaName = string.Empty, face = string.Empty, mainText = "いける！これなら釣れるにゃ！", icon = "Cook1", background = string.Empty, se = string.Empty}},
                    {3, new Story.StoryLineSetting(){voiceFileName = string.Empty, charaName = string.Empty, face = string.Empty, mainText = "もう、魚屋のおやっさんとバトルするしかないって悩んでました…", icon = "Cook1", background = string.Empty, se = string.Empty}},
                    {4, new Story.StoryLineSetting(){voiceFileName = string.Empty, charaName = string.Empty, face = string.Empty, mainText = "えっと、必要な魚は…タイにヒラメにマグロ…", icon = "Cook1", background = string.Empty, se = string.Empty}},
                    {5, new Story.StoryLineSetting(){voiceFileName = string.Empty, charaName = string.Empty, face = string.Empty, mainText = "ちょっと難易度高いけどやってやるにゃ～", icon = "Cook1", background = string.Empty, se = string.Empty}},
                    {6, new Story.StoryLineSetting(){voiceFileName = "33", charaName = "Airi", face = "Warai", mainText = "頑張ってにゃ～♪", icon = string.Empty, background = string.Empty, se = string.Empty}},
                    {7, new Story.StoryLineSetting(){voiceFileName = "34", charaName = "Airi", face = "Kanashimi", mainText = "（ごめんね…その道具では多分無理…）", icon = string.Empty, background = string.Empty, se = string.Empty}},
                    {8, new Story.StoryLineSetting(){voiceFileName = "35", charaName = "Airi", face = "Ikari", mainText = "（おやっさん……健闘を祈るわ！）", icon = string.Empty, background = string.Empty, se = string.Empty}},
                }
            },
            {8, new Dictionary<int, Story.StoryLineSetting>()
                {
                    {1, new Story.StoryLineSetting(){voiceFileName = "36", charaName = "Airi", face = "Warai", mainText = "はい！", icon = string.Empty, background = string.Empty, se = string.Empty}},
                    {2, new Story.StoryLineSetting(){voiceFileName = "37", charaName = "Airi", face = "Warai", mainText = "ねこまんま、もってきたにゃ！", icon = string.Empty, background = string.Empty, se = string.Empty}},
                    {3, new Story.StoryLineSetting(){voiceFileName = string.Empty, charaName = string.Empty, face = string.Empty, mainText = "これがあの有名なねこまんま…トレビニャ～ン♪", icon = "KyakuA", background = string.Empty, se = string.Empty}},
                    {4, new Story.StoryLineSetting(){voiceFileName = string.Empty, charaName = string.Empty, face = string.Empty, mainText = "お礼にこれをあげるにゃ！", icon = "KyakuA", background = string.Empty, se = string.Empty}},
                }
            },
            {9, new Dictionary<int, Story.StoryLineSetting>()
                {
                    {1, new Story.StoryLineSetting(){voiceFileName = string.Empty, charaName = string.Empty, face = string.Empty, mainText = "もうダメにゃ～、お腹減ったにゃ～", icon = "Collapse1", background = string.Empty, se = string.Empty}},
                    {2, new Story.StoryLineSetting(){voiceFileName = "38", charaName = "Airi", face = "Odoroki", mainText = "どうしたにゃ！？", icon = string.Empty, background = string.Empty, se = string.Empty}},
                    {3, new Story.StoryLineSetting(){voiceFileName = "39", charaName = "Airi", face = "Ikari", mainText = "ちょっとまってて、食べ物探してくるにゃ！", icon = string.Empty, background = string.Empty, se = string.Empty}},
                }
            },
            {10, new Dictionary<int, Story.StoryLineSetting>()
                {
                    {1, new Story.StoryLineSetting(){voiceFileName = "40", charaName = "Airi", face = "Ikari", mainText = "食べ物もってきたにゃ！これどうぞ！", icon = string.Empty, background = string.Empty, se = string.Empty}},
                    {2, new Story.StoryLineSetting(){voiceFileName = string.Empty, charaName = string.Empty, face = string.Empty, mainText = "助かったにゃ～。。", icon = "Collapse2", background = string.Empty, se = string.Empty}},
                    {3, new Story.StoryLineSetting(){voiceFileName = string.Empty, charaName = string.Empty, face = string.Empty, mainText = "実はスロットを自家発電していて、裏でずっと走りっぱなしだったにゃ！", icon = "Collapse2", background = string.Empty, se = string.Empty}},
                    {4, new Story.StoryLineSetting(){voiceFileName = string.Empty, charaName = string.Empty, face = string.Empty, mainText = "時給30円のハードなバイトにゃ！", icon = "Collapse2", background = string.Empty, se = string.Empty}},
                    {5, new Story.StoryLineSetting(){voiceFileName = "41", charaName = "Airi", face = "Odoroki", mainText = "えっ！時給30円！？", icon = string.Empty, background = string.Empty, se = string.Empty}},
                    {6, new Story.StoryLineSetting(){voiceFileName = "42", charaName = "Airi", face = "Tere", mainText = "100円払うから愛里の部屋掃除してくれないかな…", icon = string.Empty, background = string.Empty, se = string.Empty}},
                    {7, new Story.StoryLineSetting(){voiceFileName = string.Empty, charaName = string.Empty, face = string.Empty, mainText = "ん？なんだにゃ？？", icon = "Collapse2", background = string.Empty, se = string.Empty}},
                    {8, new Story.StoryLineSetting(){voiceFileName = "43", charaName = "Airi", face = "Tere", mainText = "いや、なんでもないです～＾＾；", icon = string.Empty, background = string.Empty, se = string.Empty}},
                    {9, new Story.StoryLineSetting(){voiceFileName = "44", charaName = "Airi", face = "Kanashimi", mainText = "（猫の社会も大変なのね…）", icon = string.Empty, background = string.Empty, se = string.Empty}},
                }
            },
            {11, new Dictionary<int, Story.StoryLineSetting>()
                {
                    {1, new Story.StoryLineSetting(){voiceFileName = string.Empty, charaName = string.Empty, face = string.Empty, mainText = "つまみが欲しいにゃ…", icon = "KyakuB1", background = string.Empty, se = string.Empty}},
                    {2, new Story.StoryLineSetting(){voiceFileName = "45", charaName = "Airi", face = "Komari", mainText = "（ただの酔っぱらいの猫ね…。仕方ないわ。）", icon = string.Empty, background = string.Empty, se = string.Empty}},
                    {3, new Story.StoryLineSetting(){voiceFileName = "46", charaName = "Airi", face = "Warai", mainText = "何かあればもってきてあげるにゃ！", icon = string.Empty, background = string.Empty, se = string.Empty}},
                    {4, new Story.StoryLineSetting(){voiceFileName = string.Empty, charaName = string.Empty, face = string.Empty, mainText = "ありがとにゃ～！", icon = "KyakuB2", background = string.Empty, se = string.Empty}},
                    {5, new Story.StoryLineSetting(){voiceFileName = string.Empty, charaName = string.Empty, face = string.Empty, mainText = "でも魚以外は嫌にゃ～…", icon = "KyakuB1", background = string.Empty, se = string.Empty}},
                    {6, new Story.StoryLineSetting(){voiceFileName = "47", charaName = "Airi", face = "Warai", mainText = "お魚ね、はいはい。", icon = string.Empty, background = string.Empty, se = string.Empty}},
                    {7, new Story.StoryLineSetting(){voiceFileName = "48", charaName = "Airi", face = "Komari", mainText = "（まったく。。贅沢な猫だわ）", icon = string.Empty, background = string.Empty, se = string.Empty}},
                    {8, new Story.StoryLineSetting(){voiceFileName = string.Empty, charaName = string.Empty, face = string.Empty, mainText = "頼んだにゃ～", icon = "KyakuB2", background = string.Empty, se = string.Empty}},
                }
            },
            {12, new Dictionary<int, Story.StoryLineSetting>()
                {
                    {1, new Story.StoryLineSetting(){voiceFileName = "49", charaName = "Airi", face = "Warai", mainText = "はい、お魚見つけたにゃ！", icon = string.Empty, background = string.Empty, se = string.Empty}},
                    {2, new Story.StoryLineSetting(){voiceFileName = string.Empty, charaName = string.Empty, face = string.Empty, mainText = "これこれ！これがいいにゃ～！", icon = "KyakuB2", background = string.Empty, se = string.Empty}},
                    {3, new Story.StoryLineSetting(){voiceFileName = string.Empty, charaName = string.Empty, face = string.Empty, mainText = "最近はおねだりしても「一切れだけよ」って", icon = "KyakuB1", background = string.Empty, se = string.Empty}},
                    {4, new Story.StoryLineSetting(){voiceFileName = string.Empty, charaName = string.Empty, face = string.Empty, mainText = "飼い主さんが、あんまりくれないにゃ。。", icon = "KyakuB1", background = string.Empty, se = string.Empty}},
                    {5, new Story.StoryLineSetting(){voiceFileName = "50", charaName = "Airi", face = "Ikari", mainText = "一切れもらえるだけいいじゃない！", icon = string.Empty, background = string.Empty, se = string.Empty}},
                    {6, new Story.StoryLineSetting(){voiceFileName = string.Empty, charaName = string.Empty, face = string.Empty, mainText = "と、とりあえず、今日はありがとにゃ！", icon = "KyakuB2", background = string.Empty, se = string.Empty}},
                }
            },
            {13, new Dictionary<int, Story.StoryLineSetting>()
                {
                    {1, new Story.StoryLineSetting(){voiceFileName = string.Empty, charaName = string.Empty, face = string.Empty, mainText = "はっ、人間！？", icon = "Tencho1", background = string.Empty, se = string.Empty}},
                    {2, new Story.StoryLineSetting(){voiceFileName = "52", charaName = "Airi", face = "Odoroki", mainText = "（えっ、何でわかったの？）", icon = string.Empty, background = string.Empty, se = string.Empty}},
                    {3, new Story.StoryLineSetting(){voiceFileName = string.Empty, charaName = string.Empty, face = string.Empty, mainText = "まずい！！に、逃げるにゃ～！！！", icon = "Tencho1", background = string.Empty, se = string.Empty}},
                    {4, new Story.StoryLineSetting(){voiceFileName = "53", charaName = "Airi", face = "Odoroki", mainText = "ちょ、ちょっと！！待ちなさーーい！", icon = string.Empty, background = string.Empty, se = string.Empty}},
                }
            },
            {14, new Dictionary<int, Story.StoryLineSetting>()
                {
                    {1, new Story.StoryLineSetting(){voiceFileName = "55", charaName = "Airi", face = "Warai", mainText = "ねぇ、そこのねこさん♪ちょっと遊ばない？", icon = string.Empty, background = string.Empty, se = string.Empty}},
                    {2, new Story.StoryLineSetting(){voiceFileName = string.Empty, charaName = string.Empty, face = string.Empty, mainText = "そんなもので俺は動じにゃい…", icon = "Tansu2", background = string.Empty, se = string.Empty}},
                    {3, new Story.StoryLineSetting(){voiceFileName = string.Empty, charaName = string.Empty, face = string.Empty, mainText = "俺は戦士にゃ！気高き野良になるにゃ！", icon = "Tansu2", background = string.Empty, se = string.Empty}},
                    {4, new Story.StoryLineSetting(){voiceFileName = string.Empty, charaName = string.Empty, face = string.Empty, mainText = "…", icon = "Tansu1", background = string.Empty, se = string.Empty}},
                    {5, new Story.StoryLineSetting(){voiceFileName = string.Empty, charaName = string.Empty, face = string.Empty, mainText = "…\u3000…", icon = "Tansu1", background = string.Empty, se = string.Empty}},
                    {6, new Story.StoryLineSetting(){voiceFileName = string.Empty, charaName = string.Empty, face = string.Empty, mainText = "…\u3000…\u3000…", icon = "Tansu1", background = string.Empty, se = string.Empty}},
                    {7, new Story.StoryLineSetting(){voiceFileName = string.Empty, charaName = string.Empty, face = string.Empty, mainText = "シャ～！！！", icon = "Tansu2", background = string.Empty, se = string.Empty}},
                    {8, new Story.StoryLineSetting(){voiceFileName = string.Empty, charaName = string.Empty, face = string.Empty, mainText = "し、しまった…！！日頃のクセが…。", icon = "Tansu1", background = string.Empty, se = string.Empty}},
                    {9, new Story.StoryLineSetting(){voiceFileName = "56", charaName = "Airi", face = "Kanashimi", mainText = "（もう手遅れよ、あなたは野良になんてなれないわ…）", icon = string.Empty, background = string.Empty, se = string.Empty}},
                    {10, new Story.StoryLineSetting(){voiceFileName = "57", charaName = "Airi", face = "Kanashimi", mainText = "（気高き戦士に栄光あれ…）", icon = string.Empty, background = string.Empty, se = string.Empty}},
                }
            },
            {15, new Dictionary<int, Story.StoryLineSetting>()
                {
                    {1, new Story.StoryLineSetting(){voiceFileName = "58", charaName = "Airi", face = "Warai", mainText = "すみませ～ん、鰹節削ってもらえませんか？", icon = string.Empty, background = string.Empty, se = string.Empty}},
                    {2, new Story.StoryLineSetting(){voiceFileName = string.Empty, charaName = string.Empty, face = string.Empty, mainText = "任せるにゃ！", icon = "Tumetogi1", background = string.Empty, se = string.Empty}},
                }
            },
            {16, new Dictionary<int, Story.StoryLineSetting>()
                {
                    {1, new Story.StoryLineSetting(){voiceFileName = "59", charaName = "Airi", face = "Ikari", mainText = "見つけたわ！この店は何？あなたは何を企んでるの？", icon = string.Empty, background = string.Empty, se = string.Empty}},
                    {2, new Story.StoryLineSetting(){voiceFileName = string.Empty, charaName = string.Empty, face = string.Empty, mainText = "ち、違うんです。", icon = "Tencho1", background = string.Empty, se = string.Empty}},
                    {3, new Story.StoryLineSetting(){voiceFileName = string.Empty, charaName = string.Empty, face = string.Empty, mainText = "この店は猫たちが溜まったストレスを発散できる場なんです！", icon = "Tencho1", background = string.Empty, se = string.Empty}},
                    {4, new Story.StoryLineSetting(){voiceFileName = "60", charaName = "Airi", face = "Odoroki", mainText = "ストレス？？", icon = string.Empty, background = string.Empty, se = string.Empty}},
                    {5, new Story.StoryLineSetting(){voiceFileName = string.Empty, charaName = string.Empty, face = string.Empty, mainText = "猫も進化してるわけでして、話す事もできますし、", icon = "Tencho2", background = string.Empty, se = string.Empty}},
                    {6, new Story.StoryLineSetting(){voiceFileName = string.Empty, charaName = string.Empty, face = string.Empty, mainText = "２足歩行もできるようになってるんですけど、", icon = "Tencho2", background = string.Empty, se = string.Empty}},
                    {7, new Story.StoryLineSetting(){voiceFileName = string.Empty, charaName = string.Empty, face = string.Empty, mainText = "隠してるだけなんです！！！", icon = "Tencho2", background = string.Empty, se = string.Empty}},
                    {8, new Story.StoryLineSetting(){voiceFileName = "61", charaName = "Airi", face = "Odoroki", mainText = "そ、そうなの？…", icon = string.Empty, background = string.Empty, se = string.Empty}},
                    {9, new Story.StoryLineSetting(){voiceFileName = string.Empty, charaName = string.Empty, face = string.Empty, mainText = "お願いします！人と猫の良好な関係を保つ為に、この場所の事は秘密に…", icon = "Tencho2", background = string.Empty, se = string.Empty}},
                    {10, new Story.StoryLineSetting(){voiceFileName = "62", charaName = "Airi", face = "Ikari", mainText = "わかったわ、愛里も猫を飼う1人よ", icon = string.Empty, background = string.Empty, se = string.Empty}},
                    {11, new Story.StoryLineSetting(){voiceFileName = "63", charaName = "Airi", face = "Ikari", mainText = "黙っておくわ…", icon = string.Empty, background = string.Empty, se = string.Empty}},
                    {12, new Story.StoryLineSetting(){voiceFileName = string.Empty, charaName = string.Empty, face = string.Empty, mainText = "ありがとうございます！！！", icon = "Tencho2", background = string.Empty, se = string.Empty}},
                }
            },
            {17, new Dictionary<int, Story.StoryLineSetting>()
                {
                    {1, new Story.StoryLineSetting(){voiceFileName = "64", charaName = "Airi", face = "Normal", mainText = "ふぅ～、今日も世界の秘密を一つ知ってしまったわ…", icon = string.Empty, background = "Black", se = string.Empty}},
                    {2, new Story.StoryLineSetting(){voiceFileName = "65", charaName = "Airi", face = "Normal", mainText = "こうやって秘密を沢山抱えて大人になっていくのね", icon = string.Empty, background = "Black", se = string.Empty}},
                    {3, new Story.StoryLineSetting(){voiceFileName = "67", charaName = "Airi", face = "Ikari", mainText = "…", icon = string.Empty, background = "Black", se = string.Empty}},
                    {4, new Story.StoryLineSetting(){voiceFileName = "66", charaName = "Airi", face = "Warai", mainText = "今日帰ったらうちの「みぃちゃん」に話かけてみよう！", icon = string.Empty, background = "Black", se = string.Empty}},
                    {5, new Story.StoryLineSetting(){voiceFileName = "67", charaName = "Airi", face = "Ikari", mainText = "…", icon = string.Empty, background = "Black", se = string.Empty}},
                    {6, new Story.StoryLineSetting(){voiceFileName = "68", charaName = "Airi", face = "Ikari", mainText = "いや、やっぱり…。", icon = string.Empty, background = "Black", se = string.Empty}},
                    {7, new Story.StoryLineSetting(){voiceFileName = "69", charaName = "Airi", face = "Warai", mainText = "今はまだ、知らないフリしといてあげよう～っと＾＾♪", icon = string.Empty, background = "Black", se = string.Empty}},
                }
            },
        }
    };
    /// <summary>
    /// Name-to-object lookup held as a static and replaced in OnActiveLayout by Layout_Game.roomGO.
    /// Every lookup such as GO["Body"] throws KeyNotFoundException if that name is missing from the
    /// dictionary.
    /// </summary>
    static Dictionary<string, GameObject> GO = new Dictionary<string, GameObject>();
    public static int storyNumber = 1;
    
    /// <summary>
    /// True while the current line has a face, which lets Update run lip-sync and blinking.
    /// Cat-icon and plain-text lines clear it.
    /// </summary>
    bool onStory;
    
    /// <summary>
    /// Current 1-based line index into the scene. It is -1 before StoryStart and after the last
    /// line, and Tap ignores input in that state.
    /// </summary>
    int nowLine = -1;
    /// <summary>
    /// Text component the typing animation writes into. ProcessOneLine points it at StoryText for
    /// heroine lines and at StoryText_Icon for cat lines.
    /// </summary>
    TMPro.TextMeshPro mainText;
    /// <summary>
    /// Speaker label component. Its text is set to a fixed heroine name or a fixed cat label, never
    /// taken from charaName.
    /// </summary>
    TMPro.TextMeshPro nameText;
    /// <summary>
    /// Guards the tutorial hook at the end of scene 1 so it runs at most once for this controller
    /// instance.
    /// </summary>
    bool setTutorialFlag;

    /// <summary>
    /// Layers of the heroine portrait. Eye, etc and lip sprites are swapped per expression, body
    /// only per character.
    /// </summary>
    SpriteRenderer body;
    SpriteRenderer eye;
    SpriteRenderer etc;
    SpriteRenderer lip;
    /// <summary>
    /// Renderer that shows the cat's icon on lines that have no face.
    /// </summary>
    SpriteRenderer icon;
    /// <summary>
    /// Together with animationCharacterName builds sprite keys of the form name_expression_part.
    /// For example, Airi with Warai gives Airi_Warai_Lip, and Airi_Warai_Lip_Close while the mouth
    /// is shut.
    /// </summary>
    string expression;
    string animationCharacterName;
    /// <summary>
    /// Countdown timers in seconds until the next lip or eye sprite swap. They start at 0, so the
    /// first animated frame swaps immediately.
    /// </summary>
    float lipAnimationWait;
    float eyeAnimationWait;
    /// <summary>
    /// Track which sprite is showing. Both start false, so the first swap opens the mouth and the
    /// eyes.
    /// </summary>
    bool lipOpenFlag;
    bool eyeOpenFlag;

    /// <summary>
    /// True while characters are still being added. Tap uses it to jump to the full text instead of
    /// advancing.
    /// </summary>
    bool mainTextAnimatingFlag = false;
    
    /// <summary>
    /// Set false when a line starts and true only once its whole text is shown. Tap will not
    /// advance to the next line until then.
    /// </summary>
    bool mainTextAnimatingFinished = false;
    /// <summary>
    /// Number of characters of mainTextString currently visible; viewText holds that prefix.
    /// </summary>
    int mainTextAnimationStep = 0;
    string mainTextString;
    string viewText;

    public override IEnumerator OnActiveLayout()
    {
        // A fresh dictionary is installed before GetAllGameObject is called on this layout's
        // object, and GO is then pointed at that same dictionary for every lookup below.
        Layout_Game.roomGO = new Dictionary<string, GameObject>();
        Layout_Game.GetAllGameObject(gameObject);
        isStory = true;
        // The game's Button stays hidden for the whole scene; Tap switches it back on after the
        // last line.
        Layout_Game.GO["Button"].SetActive(false);
        GO = Layout_Game.roomGO;
        

        character1SpriteManager = L4_Asset.LoadPrefab("Character1Sprite_SpriteManager").GetComponent<SpriteManager>();

        iconSpriteManager = L4_Asset.LoadPrefab("TextIconSprite_SpriteManager").GetComponent<SpriteManager>();
        gameUISpriteManager = L4_Asset.LoadPrefab("GameUISprite_SpriteManager").GetComponent<SpriteManager>();
        
        body = GO["Body"].GetComponent<SpriteRenderer>();
        eye = GO["Eye"].GetComponent<SpriteRenderer>();
        etc = GO["Etc"].GetComponent<SpriteRenderer>();
        lip = GO["Lip"].GetComponent<SpriteRenderer>();
        icon = GO["Icon"].GetComponent<SpriteRenderer>();

        // Headband is only ever switched on here. When the flag is false it keeps whatever active
        // state it already had.
        if (UserData.flags["SetHeadband"] == true)
        {
            GO["Headband"].SetActive(true);
        }

        // Default text target; ProcessOneLine reassigns it on every line.
        mainText = GO["StoryText"].GetComponent<TMPro.TextMeshPro>();
        GO["Character"].SetActive(false);
        GO["StoryTextWindow"].SetActive(false);

        L4_ClickEvent.SetOnClickEvent(Find("Background"), () => Tap(), true, 0);
        StoryStart();
        yield return null;
    }

    /// <summary>
    /// Runs every frame, but the lip and eye timers only advance on heroine lines. During cat or
    /// plain-text lines they pause, and the portrait keeps its last sprites.
    /// </summary>
    public void Update()
    {
        if (onStory)
        {
            // しゃべってるキャラの口パク/瞬き
            FaceAnimation();
        }
    }

    /// <summary>
    /// Handles each tap in a fixed order: stop any voice, ignore taps outside a scene, complete
    /// unfinished typing, refuse to advance until the text is marked finished, then advance. After
    /// the last line it closes the scene instead of showing another line.
    /// </summary>
    void Tap()
    {
        // The voice stops on every tap, including one that only completes the typing, so skipping
        // text also cuts off the line's audio.
        L4_Sound.StopAllVoice(); // 音声停止

        // nowLine stays -1 until StoryStart sets it to 1, and goes back to -1 when the scene ends,
        // so taps that arrive before the first line or during the closing fade do nothing.
        if (nowLine == -1)
        {
            return;
        }

        // The first tap during typing only jumps the text to its full length. The following tap,
        // once mainTextAnimatingFinished is set, moves on to the next line.
        if (mainTextAnimatingFlag) // アニメ中なら最後まで表示させる
        {
            MainTextAnimationForceFinish();
            return;
        }

        // After MainTextAnimationForceFinish, the flags only change on the next scheduled
        // MainTextAnimation call. A tap arriving in that gap still sees mainTextAnimatingFlag set
        // and is routed to the branch above again.
        if (mainTextAnimatingFinished == false)
        {
            return;
        }
        
        nowLine++;

        if (nowLine > storySetting.storyData[storyNumber].Count)
        {
            nowLine = -1;
            // The portrait only gets a fade-out if it is still active. After a cat line it may
            // already be hidden.
            if (GO["Character"].activeSelf == true)
            {
                AlphaSetActiveFalse(GO["Character"]);
            }
            // When this window's fade completes, AlphaSetActiveFalse destroys the controller's own
            // GameObject.
            AlphaSetActiveFalse(GO["StoryTextWindow"]);
            
            L4_Sound.StopAllVoice(); // 音声停止
            isStory = false;

            // The follow-ups below run immediately, while the fade-outs started above are still in
            // progress.
            Layout_Game.GO["Button"].SetActive(true);
            // Scene 1 hands over to the tutorial once. Scenes 5, 8, 12 and 15 start an event with
            // clickWaitFlag set and grant an item by id. Scene 16 starts the ending fade and scene
            // 17 switches to Layout_Clear. Any other scene only closes.
            if (storyNumber == 1 &&  setTutorialFlag == false)
            {
                setTutorialFlag = true;
                Layout_Game.SetTutorial();
            }else if (storyNumber == 5)
            {
                Layout_Game.StartEvent(new EventData[]
                {
                    new EventData()
                    {
                        // Comma-separated event data handed to Layout_Game.StartEvent as a single
                        // EventData.
                        data = "お礼に、これあげるにゃ♪,item_get,Cat,Nagagutsu2",
                        clickWaitFlag = true,
                    }
                });
                // Called right after StartEvent returns, in the same tap.
                Layout_Game.GetItem(16);
            }else if (storyNumber == 8)
            {
                Layout_Game.StartEvent(new EventData[]
                {
                    new EventData()
                    {
                        data = "ＶＩＰルーム！クライマックスは近いわね！,item_get,Airi,Ikari",
                        clickWaitFlag = true,
                    }
                });
                Layout_Game.GetItem(22);
            }
            else if (storyNumber == 12)
            {
                Layout_Game.StartEvent(new EventData[]
                {
                    new EventData()
                    {
                        data = "お礼にこれあげるにゃ♪,item_get,Cat,KyakuB2",
                        clickWaitFlag = true,
                    }
                });
                Layout_Game.GetItem(14);
            }
            else if (storyNumber == 15)
            {
                Layout_Game.StartEvent(new EventData[]
                {
                    new EventData()
                    {
                        data = "いいダシが取れそう♪,item_get,Airi,Warai",
                        clickWaitFlag = true,
                    }
                });
                Layout_Game.GetItem(19);
            }else if (storyNumber == 16)
            {
                // Scene 16 passes control to EndingFadeAnimation instead of an item event.
                EndingFadeAnimation.ToFade();
            }else if (storyNumber == 17)
            {
                // Scene 17 is the last entry in the table and leads to the clear layout.
                ChangeLayout("Layout_Clear");
            }
            return;
        }
        // Still inside the scene: show the line nowLine now points at.
        ProcessOneLine();
        
    }
    
    void StoryStart()
    {
        nowLine = 1;
        
        ProcessOneLine();
    }
    
    /// <summary>
    /// Applies one table entry in a fixed order: voice, background, sound effect, tap prompt, then
    /// the heroine portrait, a cat icon or plain text, and finally the typing. It throws
    /// KeyNotFoundException if storyNumber or nowLine is not a key in the table.
    /// </summary>
    void ProcessOneLine()
    { // テキスト、画像等

        Story.StoryLineSetting tmpStoryLineSetting = storySetting.storyData[storyNumber][nowLine];
        
        // Cleared before typing starts so that Tap cannot advance until ViewMainText's animation
        // completes.
        mainTextAnimatingFinished = false;

        if (tmpStoryLineSetting.voiceFileName != string.Empty) // ボイスがあれば再生
        {
            // The voice is addressed by character name plus file name; for example, the first line
            // of scene 1 plays Airi with 1.
            L4_Sound.PlayVoice(tmpStoryLineSetting.charaName, tmpStoryLineSetting.voiceFileName, 1); // 並列でボイス再生
        }
        
        // Black only tints the sprite already on EventBackground to opaque black and loads
        // nothing. Any other non-empty name is loaded as a Sprite, and an empty value hides
        // EventBackground, so a background lasts only for lines that name it.
        if (tmpStoryLineSetting.background == "Black") // 黒背景なら黒で表示
        {
            GO["EventBackground"].GetComponent<SpriteRenderer>().color = new Color(0,0,0,1);
            GO["EventBackground"].SetActive(true);
        }else if (tmpStoryLineSetting.background != string.Empty) // 背景があれば表示
        {
            GO["EventBackground"].GetComponent<SpriteRenderer>().sprite = L4_Asset.Load(tmpStoryLineSetting.background, typeof(Sprite)) as Sprite;
            GO["EventBackground"].SetActive(true);
        } else
        {
            GO["EventBackground"].SetActive(false);
        }
        
        if (tmpStoryLineSetting.se != string.Empty) // 効果音再生
        {
            L4_Sound.PlaySE(tmpStoryLineSetting.se, 1f);
        }
        // Empty text hides the tap prompt and the name plate. However, the face and icon branches
        // below switch textName back on in either case.
        if (tmpStoryLineSetting.mainText == string.Empty)
        {
            GO["TapTextWindow"].SetActive(false);
            GO["textName"].SetActive(false);
        }else
        {
            GO["TapTextWindow"].SetActive(true);
            GO["textName"].SetActive(true);
        }
        
        if (tmpStoryLineSetting.face != string.Empty) // 表情が空じゃなくば
        {
            // onStory gates FaceAnimation, so lip-sync and blinking run only while the heroine is
            // speaking. A portrait still shown after a cat or narration line is fading out, and
            // fades back in.
            bool fadingOut = onStory == false && GO["Character"].activeSelf;
            onStory = true;
            
            // Kept for LipAnimation and EyeAnimation, which rebuild the same keys with _Close
            // suffixes every swap.
            expression = tmpStoryLineSetting.face;
            animationCharacterName = tmpStoryLineSetting.charaName;
            
            // スプライト差し替え
            body.sprite = L4_Asset.Load(animationCharacterName + "_Body", typeof(Sprite)) as Sprite;
            // Example: charaName Airi with face Warai loads Airi_Body as an asset and takes
            // Airi_Warai_Eye, Airi_Warai_Etc and Airi_Warai_Lip from the atlas, so each line
            // starts with open eyes and mouth.
            eye.sprite = character1SpriteManager.GetSprite(animationCharacterName + "_" + expression + "_Eye");
            etc.sprite = character1SpriteManager.GetSprite(animationCharacterName + "_" + expression + "_Etc");
            lip.sprite = character1SpriteManager.GetSprite(animationCharacterName + "_" + expression + "_Lip");

            mainText = GO["StoryText"].GetComponent<TMPro.TextMeshPro>();
            nameText = GO["StoryName"].GetComponent<TMPro.TextMeshPro>();

            GO["StoryText"].SetActive(true);
            GO["IconText"].SetActive(false);
            
            // The name plate shows the same fixed name on every heroine line, whatever charaName
            // holds.
            nameText.text = "天宮 愛里";
            GO["textName"].SetActive(true);

            if (nowLine == 1) // はじめだけ表示させて次は足すだけ
            {
                AlphaSetActive(GO["Character"]);
                AlphaSetActive(GO["StoryTextWindow"]);
            }
            else
            {
                // A later heroine line fades the portrait in only if it is hidden or still fading
                // out after a cat line. AlphaSetActive first stops each child's previous animation
                // by name, so the new fade-in replaces the running fade-out.
                if (GO["Character"].activeSelf == false || fadingOut)
                {
                    AlphaSetActive(GO["Character"]);
                }
                else
                {
                    // Already visible: both are switched on without restarting a fade, so
                    // consecutive heroine lines don't flicker.
                    GO["Character"].SetActive(true);
                    GO["StoryTextWindow"].SetActive(true);
                }
            }
            
        } else
        {

            if (tmpStoryLineSetting.icon != string.Empty) // アイコンが空じゃなくば
            {
                // Cat lines type into StoryText_Icon, which sits with the icon under IconText, and
                // hide the plain StoryText.
                mainText = GO["StoryText_Icon"].GetComponent<TMPro.TextMeshPro>();
                nameText = GO["StoryName"].GetComponent<TMPro.TextMeshPro>(); 
                icon.sprite = iconSpriteManager.GetSprite(tmpStoryLineSetting.icon);
                
                GO["StoryText"].SetActive(false);
                GO["IconText"].SetActive(true);
            
                // Every cat line shows the same fixed cat label.
                nameText.text = "ねこ";
                GO["textName"].SetActive(true);
            }
            else
            { // キャラじゃない場合
                // No face and no icon: the text goes into StoryText. nameText is not updated, so
                // the plate keeps the previous line's label.
                mainText = GO["StoryText"].GetComponent<TMPro.TextMeshPro>();
                GO["StoryText"].SetActive(true);
                
            }
            // Stops lip and blink updates; the portrait keeps its last sprites while it fades out.
            onStory = false;

            // A scene that opens on a non-heroine line fades in only the window; the portrait
            // stays hidden from OnActiveLayout.
            if (nowLine == 1)
            {
                AlphaSetActive(GO["StoryTextWindow"]);
            }
            else
            {
                // After a heroine line the portrait fades out and the window is left as it is.
                // Otherwise the portrait is switched off directly and the window is switched on.
                if (GO["Character"].activeSelf == true)
                {
                    AlphaSetActiveFalse(GO["Character"]);
                } else
                {
                    GO["Character"].SetActive(false);
                    GO["StoryTextWindow"].SetActive(true);
                }
            }
            
        }
        // Typing always starts last, after mainText has been pointed at this line's component.
        ViewMainText(tmpStoryLineSetting.mainText); // テキスト切り替え
    }

    /// <summary>
    /// Counts c by removing every occurrence and comparing lengths. For example, CountChar("a,b,c",
    /// ',') is 5 minus 3, which is 2; an empty s gives 0.
    /// </summary>
    static int CountChar(string s, char c) // 文字列cを中に含んだ文字列sがあったとき、cはいくつあるかを返す
    {
        return s.Length - s.Replace(c.ToString(), string.Empty).Length;
    }
    
    // ========================================================================================
    //                              立ち絵アニメーション処理
    // ========================================================================================
    void FaceAnimation()
    {
        LipAnimation();
        EyeAnimation();
    }

    void LipAnimation() // おくちパタパタ 
    {
        // Lip movement depends on L4_Sound.isLipAnimation. While it is false the timer does not
        // count down, and the lip keeps whatever sprite it last had, open or closed.
        if (L4_Sound.isLipAnimation == false)
        {
            return;
        }
        
        // Example at 60 fps: deltaTime is about 0.0167, so a 0.1 wait lasts about 6 frames. Any
        // overshoot below zero is discarded when the wait is reset, so each phase lasts at least
        // its drawn length.
        lipAnimationWait -= Time.deltaTime; // 経過時間を引いていく
        if (lipAnimationWait > 0) // 0までは動かない
        {
            return;
        }
         
        // Closed phases are short, a random 0.05 to 0.1 seconds, and open phases longer, 0.15 to
        // 0.4 seconds, which gives irregular flapping.
        if (lipOpenFlag) // 閉じる時
        {
            lip.sprite = character1SpriteManager.GetSprite(animationCharacterName + "_" + expression + "_Lip_Close");
            lipOpenFlag = false;
            lipAnimationWait = Random.Range(0.05f, 0.1f);
            return;
        }
        // 開く時
        lip.sprite = character1SpriteManager.GetSprite(animationCharacterName + "_" + expression + "_Lip");
        lipOpenFlag = true;
        lipAnimationWait = Random.Range(0.15f, 0.4f);
    }
    
    void EyeAnimation() // まばたき
    {
        // The timer starts at 0 and eyeOpenFlag at false, so the first heroine frame shows open
        // eyes and then waits 0.3 to 3 seconds before the first blink.
        eyeAnimationWait -= Time.deltaTime; // 経過時間を引いていく
        if (eyeAnimationWait > 0) // 0までは動かない
        {
            return;
        }
        if (eyeOpenFlag) // 開けてたら閉じる
        {
            eye.sprite = character1SpriteManager.GetSprite(animationCharacterName + "_" + expression + "_Eye_Close");
            eyeOpenFlag = false;
            eyeAnimationWait = 0.1f; // まばたき時間
        }
        else
        {
            eye.sprite = character1SpriteManager.GetSprite(animationCharacterName + "_" + expression + "_Eye");
            eyeOpenFlag = true;
            eyeAnimationWait = Random.Range(0.3f, 3f); // 次にまばたきが始まるまでの時間
        }
    }

    // ========================================================================================
    //                              テキストアニメーション
    // ========================================================================================
    void ViewMainText(string storyText)
    {
        mainText.text = string.Empty;
        
        mainTextAnimatingFlag = true;
        mainTextString = storyText;
        mainTextAnimationStep = 0;
        
        MainTextAnimation();
    }

    /// <summary>
    /// Each call reveals one more UTF-16 character; Substring counts chars, so a \n in the text is
    /// one step. Example: for はい！ the calls show は, then はい, then はい！, and the third call sets both
    /// flags. An empty string clamps the step to 0 and finishes on the first call.
    /// </summary>
    void MainTextAnimation()
    {
        mainTextAnimationStep++;
        // The clamp also covers MainTextAnimationForceFinish, which sets the step to Length so
        // that the next increment overshoots by one.
        if (mainTextAnimationStep > mainTextString.Length) // mainTextStringの長さから超えたら終わり
        {
            mainTextAnimationStep = mainTextString.Length;
        }
        
        viewText = mainTextString.Substring(0, mainTextAnimationStep); // 文字を１つずつ足していくため、0からmainTextArimationStepの長さまでを表示
        mainText.text = viewText; // テキスト更新
        
        // アニメ終わり
        if (mainTextAnimationStep >= mainTextString.Length)
        {
            mainTextAnimatingFlag = false;
            mainTextAnimatingFinished = true;
            return;
        }
        
        // 次にまた１文字足されていくので、再度MainTextAnimationを呼び出す
        StopAnimation("MainTextAnimation");
        SetAnimation("MainTextAnimation", 0f, 0.05f, 0, 0, L4_Easing.Linear, null, null, () => MainTextAnimation());
    }

    /// <summary>
    /// Updates neither the text nor the flags itself. The next scheduled MainTextAnimation call
    /// clamps the step, writes the full text and sets mainTextAnimatingFinished, so the full text
    /// appears on that call.
    /// </summary>
    void MainTextAnimationForceFinish()
    {
        mainTextAnimationStep = mainTextString.Length;
    }
    
    /// <summary>
    /// Activates the object, then fades alpha from 0 to 1 on each object from GetAllChildren.GetAll
    /// that has a SpriteRenderer or TextMeshPro. Inside this method the parameter GO hides the
    /// static lookup of the same name.
    /// </summary>
    void AlphaSetActive(GameObject GO)
    {
        GO.SetActive(true);
        
        // SetActiveがついてるなら、画像フェードインさせる
        List<GameObject> children = GetAllChildren.GetAll(GO); // 全ての子オブジェクトを入れてるリスト
        foreach (GameObject child in children)
        {
            // 透明度アニメーション
            if (child.GetComponent<SpriteRenderer>() != null || child.GetComponent<TMPro.TextMeshPro>() != null) // SpriteRendererかTextMeshProがあったらアルファ値変化させる
            {
                StopAnimation(child.name); // a fade still running on this child
                
                // The suffix is appended on every call, so names grow: Body becomes Body_Toumeika,
                // then Body_Toumeika_Toumeika on the next fade. The StopAnimation above therefore
                // targets the animation started under the name the child carried before this call.
                child.name += "_Toumeika";
                
                // The animated value r goes from 0 to 1. Sprites are tinted white with alpha r,
                // which replaces any color set on them earlier.
                SetAnimation(child.name, 0,0.4f, 0, 1, L4_Easing.QuadraticIn, () => {}, (r,g) => {
                    if (child.GetComponent<SpriteRenderer>() != null) {
                        child.GetComponent<SpriteRenderer>().color = new Color(1,1,1,r);
                    } else if (child.GetComponent<TMPro.TextMeshPro>() != null)
                    {
                        // The comparison includes the suffix just appended, so it matches an
                        // object named StoryName on its first fade. That text fades in white; any
                        // other text fades in black.
                        if (child.name == "StoryName_Toumeika")
                        {
                            child.GetComponent<TMPro.TextMeshPro>().color = new Color(1, 1, 1, r);
                        }
                        else
                        {
                            child.GetComponent<TMPro.TextMeshPro>().color = new Color(0, 0, 0, r);
                        }
                        
                    }
                }, () => {});
            }
        }
    }

    /// <summary>
    /// Fades alpha from 1 to 0 on SpriteRenderer children only, so text objects keep their alpha.
    /// The object is deactivated from each child's completion callback. ProcessOneLine relies on
    /// Character staying active until then to detect a fade-out in progress.
    /// </summary>
    void AlphaSetActiveFalse(GameObject GO)
    {
        List<GameObject> children = GetAllChildren.GetAll(GO); // 全ての子オブジェクトを入れてるリスト
        foreach (GameObject child in children)
        {
            // 透明度アニメーション
            if (child.GetComponent<SpriteRenderer>() != null) // SpriteRendererがあったらアルファ値変化させる
            {
                
                child.name += "_Toumeika";
                SetAnimation(child.name, 0,0.4f, 1, 0, L4_Easing.QuadraticIn, () => {}, (r,g) => {
                    child.GetComponent<SpriteRenderer>().color = new Color(1,1,1,r);
                }, () => {
                    // GO is the parameter here, so the faded object itself is switched off. For
                    // StoryTextWindow, the controller's own GameObject is then destroyed as the
                    // scene's last step.
                    GO.SetActive(false);
                    if (GO.name == "StoryTextWindow") // テキストウィンドウなら自身を削除する
                    {
                        Destroy(gameObject);
                    }
                });
            }
        }
    }
}
