/*
 * Holds the fixed table of all 34 inventory items, keyed by item number, each with a name, a
 * description, a face name and combining data. GetItemData looks up an entry and returns a fresh
 * ItemSettingBase with the same field values. Room controllers refer to items only by these
 * numbers. For example, item 1 is needed on the floor screw, item 2 is granted from the left wall
 * and used on the floor door, items 24 and 33 fill the stand's recesses, and item 34 comes from
 * the box puzzle.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Derives from MonoBehaviour, yet all its members are static, so the table is reachable without an
/// instance.
/// </summary>
public class ItemSetting : MonoBehaviour
{
    /// <summary>
    /// Every entry's itemNumber equals its key, from 1 to 34. Combining works in pairs: an item
    /// with isSynthesis true names its partner in synthesisNumber and the result in
    /// completionNumber, and the partner names it back with the same result. The pairs are 3 and 5
    /// giving 6, 6 and 4 giving 7, 19 and 20 giving 21, and 25 and 31 giving 32, so item 6 is both
    /// a result and an ingredient. Items that do not combine hold -1 in both fields.
    /// </summary>
    public static Dictionary<int, ItemSettingBase> itemSetting = new Dictionary<int, ItemSettingBase>() {
        { 1, new ItemSettingBase() {
            itemNumber = 1,
            itemName = "金のコイン",
            itemText = "このコイン、猫の絵が描いてある",
            face = "Normal",
            isSynthesis = false,
            synthesisNumber = -1,
            completionNumber = -1,
        } },
        { 2, new ItemSettingBase() {
            itemNumber = 2,
            itemName = "鉄の棒",
            itemText = "鉄の棒か…色々使い道がありそう♪",
            face = "Normal",
            isSynthesis = false,
            synthesisNumber = -1,
            completionNumber = -1,
        } },
        { 3, new ItemSettingBase() {
            itemNumber = 3,
            itemName = "錆びた缶切り",
            itemText = "錆を落とさないと使えないよ",
            face = "Kanashimi",
            isSynthesis = true,
            synthesisNumber = 5,
            completionNumber = 6
        } },
        { 4, new ItemSettingBase() {
            itemNumber = 4,
            itemName = "猫缶",
            itemText = "どうやって蓋あけようかな？？",
            face = "Odoroki",
            isSynthesis = true,
            synthesisNumber = 6,
            completionNumber = 7
        } },
        { 5, new ItemSettingBase() {
            itemNumber = 5,
            itemName = "ヤスリ",
            itemText = "これで磨けばピカピカになるわ",
            face = "Normal",
            isSynthesis = true,
            synthesisNumber = 3,
            completionNumber = 6
        } },
        { 6, new ItemSettingBase() { // 変化後
            itemNumber = 6,
            itemName = "缶切り",
            itemText = "この缶切り、まるで新品みたい",
            face = "Normal",
            isSynthesis = true,
            synthesisNumber = 4,
            completionNumber = 7
        } },
        { 7, new ItemSettingBase() { // 変化後
            itemNumber = 7,
            itemName = "蓋の開いた猫缶",
            itemText = "猫まっしぐら間違いなしね！",
            face = "Normal",
            isSynthesis = false,
            synthesisNumber = -1,
            completionNumber = -1
        } },
        { 8, new ItemSettingBase() {
            itemNumber = 8,
            itemName = "猫の人形",
            itemText = "青い猫のお人形だわ",
            face = "Normal",
            isSynthesis = false,
            synthesisNumber = -1,
            completionNumber = -1,
        } },
        { 9, new ItemSettingBase() {
            itemNumber = 9,
            itemName = "金属の部品",
            itemText = "何かの部品みたいね",
            face = "Normal",
            isSynthesis = false,
            synthesisNumber = -1,
            completionNumber = -1,
        } },
        { 10, new ItemSettingBase() {
            itemNumber = 10,
            itemName = "曲がった金属",
            itemText = "どうしよう曲がっちゃった…",
            face = "Kanashimi",
            isSynthesis = false,
            synthesisNumber = -1,
            completionNumber = -1,
        } },
        { 11, new ItemSettingBase() {
            itemNumber = 11,
            itemName = "フォーク",
            itemText = "ごく普通の銀のフォークよ",
            face = "Normal",
            isSynthesis = false,
            synthesisNumber = -1,
            completionNumber = -1,
        } },
        { 12, new ItemSettingBase() {
            itemNumber = 12,
            itemName = "鱗取り",
            itemText = "お魚の鱗を取る道具みたいね",
            face = "Normal",
            isSynthesis = false,
            synthesisNumber = -1,
            completionNumber = -1,
        } },
        { 13, new ItemSettingBase() {
            itemNumber = 13,
            itemName = "お刺身",
            itemText = "う～ん美味しそうなお刺身♪",
            face = "Normal",
            isSynthesis = false,
            synthesisNumber = -1,
            completionNumber = -1,
        } },
        { 14, new ItemSettingBase() {
            itemNumber = 14,
            itemName = "福引券1",
            itemText = "これで福引が引けるみたい！",
            face = "Normal",
            isSynthesis = false,
            synthesisNumber = -1,
            completionNumber = -1,
        } },
        { 15, new ItemSettingBase() {
            itemNumber = 15,
            itemName = "赤い長靴",
            itemText = "小さな赤い長靴よ",
            face = "Normal",
            isSynthesis = false,
            synthesisNumber = -1,
            completionNumber = -1,
        } },
        { 16, new ItemSettingBase() {
            itemNumber = 16,
            itemName = "パチンコ",
            itemText = "よく飛びそうな木のパチンコよ",
            face = "Normal",
            isSynthesis = false,
            synthesisNumber = -1,
            completionNumber = -1,
        } },
        { 17, new ItemSettingBase() {
            itemNumber = 17,
            itemName = "鰹節",
            itemText = "立派な鰹節ね",
            face = "Normal",
            isSynthesis = false,
            synthesisNumber = -1,
            completionNumber = -1,
        } },
        { 18, new ItemSettingBase() {
            itemNumber = 18,
            itemName = "爪とぎ",
            itemText = "猫には必需品よね",
            face = "Normal",
            isSynthesis = false,
            synthesisNumber = -1,
            completionNumber = -1,
        } },
        { 19, new ItemSettingBase() {
            itemNumber = 19,
            itemName = "削られた鰹節",
            itemText = "これは最高の削り節ね！",
            face = "Normal",
            isSynthesis = true,
            synthesisNumber = 20,
            completionNumber = 21,
        } },
        { 20, new ItemSettingBase() {
            itemNumber = 20,
            itemName = "ごはん",
            itemText = "白いご飯は何にでも合うわよね",
            face = "Normal",
            isSynthesis = true,
            synthesisNumber = 19,
            completionNumber = 21,
        } },
        { 21, new ItemSettingBase() { // 変化後
            itemNumber = 21,
            itemName = "ねこまんま",
            itemText = "愛里特製ねこまんまで～す♪",
            face = "Normal",
            isSynthesis = false,
            synthesisNumber = -1,
            completionNumber = -1,
        } },
        { 22, new ItemSettingBase() {
            itemNumber = 22,
            itemName = "VIPルーム券",
            itemText = "ＶＩＰルーム…素敵な響きね",
            face = "Normal",
            isSynthesis = false,
            synthesisNumber = -1,
            completionNumber = -1,
        } },
        { 23, new ItemSettingBase() {
            itemNumber = 23,
            itemName = "双眼鏡",
            itemText = "遠くまでよく見えそう♪",
            face = "Normal",
            isSynthesis = false,
            synthesisNumber = -1,
            completionNumber = -1,
        } },
        { 24, new ItemSettingBase() {
            itemNumber = 24,
            itemName = "猫の板1",
            itemText = "猫の絵が描いてある板ね",
            face = "Normal",
            isSynthesis = false,
            synthesisNumber = -1,
            completionNumber = -1,
        } },
        { 25, new ItemSettingBase() {
            itemNumber = 25,
            itemName = "猫の手",
            itemText = "猫の手が先端についてる棒だわ",
            face = "Normal",
            isSynthesis = true,
            synthesisNumber = 31,
            completionNumber = 32,
        } },
        { 26, new ItemSettingBase() {
            itemNumber = 26,
            itemName = "猫のピアス",
            itemText = "猫のチャームがついてるピアスね",
            face = "Normal",
            isSynthesis = false,
            synthesisNumber = -1,
            completionNumber = -1,
        } },
        { 27, new ItemSettingBase() {
            itemNumber = 27,
            itemName = "ゼンマイ",
            itemText = "何かの部品みたいね",
            face = "Normal",
            isSynthesis = false,
            synthesisNumber = -1,
            completionNumber = -1,
        } },
        { 28, new ItemSettingBase() {
            itemNumber = 28,
            itemName = "ホイッスル",
            itemText = "良い音が出そうなホイッスルだわ",
            face = "Normal",
            isSynthesis = false,
            synthesisNumber = -1,
            completionNumber = -1,
        } },
        { 29, new ItemSettingBase() {
            itemNumber = 29,
            itemName = "福引券2",
            itemText = "これで福引がもう一回引けるわ！",
            face = "Normal",
            isSynthesis = false,
            synthesisNumber = -1,
            completionNumber = -1,
        } },
        { 30, new ItemSettingBase() {
            itemNumber = 30,
            itemName = "お魚島チケット",
            itemText = "お魚島のチケットだって！",
            face = "Normal",
            isSynthesis = false,
            synthesisNumber = -1,
            completionNumber = -1,
        } },
        { 31, new ItemSettingBase() {
            itemNumber = 31,
            itemName = "おもちゃ",
            itemText = "猫の好きそうなおもちゃだわ",
            face = "Normal",
            isSynthesis = true,
            synthesisNumber = 25,
            completionNumber = 32
        } },
        { 32, new ItemSettingBase() { // 変化後
            itemNumber = 32,
            itemName = "ねこじゃらし",
            itemText = "こっこれに飛びつかない猫はいないわ…！",
            face = "Normal",
            isSynthesis = false,
            synthesisNumber = -1,
            completionNumber = -1,
        } },
        { 33, new ItemSettingBase() {
            itemNumber = 33,
            itemName = "猫の板2",
            itemText = "猫の絵が描いてある板ね",
            face = "Normal",
            isSynthesis = false,
            synthesisNumber = -1,
            completionNumber = -1,
        } },
        { 34, new ItemSettingBase() {
            itemNumber = 34,
            itemName = "脱出の鍵",
            itemText = "これで外に出られそうだわ！",
            face = "Normal",
            isSynthesis = false,
            synthesisNumber = -1,
            completionNumber = -1,
        } },
    };

    /// <summary>
    /// Throws KeyNotFoundException for any id outside 1 to 34, including 0, which
    /// Detail1_LeftFloor_Controller stores as the selected item after each refresh.
    /// </summary>
    public static ItemSettingBase GetItemData(int itemID)
    {
        // Each call returns a new object, so changing its fields leaves the table entry untouched.
        // The seven fields are copied one by one, so a field added to ItemSettingBase must also be
        // added here or it will keep its default value.
        return new ItemSettingBase() {
            itemNumber = itemSetting[itemID].itemNumber,
            itemName = itemSetting[itemID].itemName,
            itemText = itemSetting[itemID].itemText,
            face = itemSetting[itemID].face,
            isSynthesis = itemSetting[itemID].isSynthesis,
            synthesisNumber = itemSetting[itemID].synthesisNumber,
            completionNumber = itemSetting[itemID].completionNumber
        };
    }
}

/// <summary>
/// Plain data record for one item, with no behaviour of its own.
/// </summary>
public class ItemSettingBase
{
	/// <summary>
	/// Same value as the dictionary key under which the entry is stored.
	/// </summary>
	public int itemNumber;
	public string itemName;
	/// <summary>
	/// Not unique: items 9 and 27 share one description, and so do items 24 and 33, so only the
	/// name and number tell those pairs apart.
	/// </summary>
	public string itemText;
	/// <summary>
	/// A face name such as Normal, Kanashimi or Odoroki; the same names appear as the last field of
	/// the event data strings in the room controllers.
	/// </summary>
	public string face;
	/// <summary>
	/// True only for the eight items 3, 4, 5, 6, 19, 20, 25 and 31.
	/// </summary>
	public bool isSynthesis;
	/// <summary>
	/// Item this one combines with, or -1 when isSynthesis is false.
	/// </summary>
	public int synthesisNumber;
	/// <summary>
	/// Item produced by the combination, or -1 when isSynthesis is false; both partners of a pair
	/// hold the same value here.
	/// </summary>
	public int completionNumber;
}
