/*
 * Card master data: each record of a JSON array becomes a CardData whose properties are read from
 * named columns. An out-of-range attack type is reset during construction. LoadRecords stores each
 * card in the shared Records table under its CardId. FindByCharaId reads that same table through
 * Instance. The display and download-message helpers are built from the nickname and card name.
 */
using System.Collections.Generic;
using MiniJSON;

public class CardData : MasterDataTable<CardData>
{
    /// <summary>
    /// 攻撃タイプ
    /// </summary>
    public enum AttackKind
    {
        //攻撃属性
        Slash01 = 1,
        Slash02 = 2,
        Slash03 = 3,

        Slash10 = 10,

        Claw01 = 11,

        Claw10 = 20,

        Strike01 = 21,

        Strike10 = 30,
    }

    /// <summary>
    /// mst_card_id
    /// </summary>
    public uint CardId { get; private set; }

    /// <summary>
    /// card_no
    /// </summary>
    public uint CardNo { get; private set; }

    /// <summary>
    /// mst_chara_id
    /// </summary>
    public uint CharaId { get; private set; }

    /// <summary>
    /// card_rare
    /// </summary>
    public int CardRare { get; private set; }

    /// <summary>
    /// evolution_card_id
    /// </summary>
    public uint EvolutionCardId { get; private set; }

    /// <summary>
    /// element_id
    /// </summary>
    public int ElementId { get; private set; }

    /// <summary>
    /// card_nickname
    /// </summary>
    public string Nickname { get; private set; }

    /// <summary>
    /// card_name
    /// </summary>
    public string CardName { get; private set; }

    /// <summary>
    /// card_description
    /// </summary>
    public string Description { get; private set; }

    /// <summary>
    /// mst_card_skill_id
    /// </summary>
    public uint SkillId { get; private set; }

    /// <summary>
    /// self_sale_count
    /// </summary>
    public int SelfSaleCount { get; private set; }

    /// <summary>
    /// sale_item_count
    /// </summary>
    public List<int> SaleItemCounts { get; private set; }

    /// <summary>
    /// card_eye_pos
    /// </summary>
    public float EyePosition { get; private set; }

    /// <summary>
    /// card_skill_name
    /// </summary>
    public string SkillName { get; private set; }

    /// <summary>
    /// mst_skill_effect_id
    /// </summary>
    public uint SkillEffectId { get; private set; }

    /// <summary>
    /// hp
    /// </summary>
    public int Hp { get; private set; }

    /// <summary>
    /// spd
    /// </summary>
    public int Speed { get; private set; }

    /// <summary>
    /// atk
    /// </summary>
    public int Attack { get; private set; }

    /// <summary>
    /// def
    /// </summary>
    public int Defense { get; private set; }

    /// <summary>
    /// atk_type
    /// </summary>
    public uint AttackType { get; private set; }

    /// <summary>
    /// evolution_type
    /// </summary>
    public int EvolutionType { get; private set; }

    /// <summary>
    /// card_illustrator
    /// </summary>
    public string Illustrator { get; private set; }

    public CardData(object data)
    {
        // The raw record has to be stored first, because every GetRawValue call below reads from
        // it by column name.
        SetRawData(data);

        CardId = GetRawValue<uint>("mst_card_id");
        CardNo = GetRawValue<uint>("card_no");
        CharaId = GetRawValue<uint>("mst_chara_id");
        CardRare = GetRawValue<int>("card_rare");
        EvolutionCardId = GetRawValue<uint>("evolution_card_id");
        ElementId = GetRawValue<int>("element_id");
        Nickname = GetRawValue<string>("card_nickname");
        CardName = GetRawValue<string>("card_name");
        Description = GetRawValue<string>("card_description");
        SkillId = GetRawValue<uint>("mst_card_skill_id");
        SelfSaleCount = GetRawValue<int>("self_sale_count");
        // This column is read as a string and turned into a list by ParseIntList, unlike the
        // scalar columns around it.
        SaleItemCounts = ParseIntList(GetRawValue<string>("sale_item_count"));
        EyePosition = GetRawValue<float>("card_eye_pos");
        SkillName = GetRawValue<string>("card_skill_name");
        SkillEffectId = GetRawValue<uint>("mst_skill_effect_id");
        Hp = GetRawValue<int>("hp");
        Speed = GetRawValue<int>("spd");
        Attack = GetRawValue<int>("atk");
        Defense = GetRawValue<int>("def");
        AttackType = GetRawValue<uint>("atk_type");
        EvolutionType = GetRawValue<int>("evolution_type");
        Illustrator = GetRawValue<string>("card_illustrator");

        //補正
        uint[] eitherId = new uint[] { 1, 2, 3, 11, 21 };
        // Only Slash01, Slash02, Slash03, Claw01 and Strike01 (1, 2, 3, 11, 21) are kept; any
        // other value, for example 10 (Slash10) or 0, becomes 1 (Slash01).
        List<uint> eitherList = new List<uint>(eitherId);
        if (!eitherList.Contains(AttackType))
        {
            AttackType = 1;
        }
    }

    /// <summary>
    /// Properties not assigned here (EvolutionCardId, SelfSaleCount, Hp, Speed, Attack, Defense,
    /// AttackType, EvolutionType) keep their language defaults of 0, and SaleItemCounts stays null.
    /// </summary>
    public CardData()
    {
        CardId = 0;
        CardNo = 0;
        CharaId = 0;
        CardRare = 0;
        ElementId = 0;
        Nickname = string.Empty;
        CardName = string.Empty;
        Description = string.Empty;
        SkillId = 0;
        EyePosition = 0;
        SkillName = string.Empty;
        SkillEffectId = 0;
        Illustrator = string.Empty;
    }

    protected override bool LoadRecords(string json)
    {
        // The JSON must have an array at the top level; each element is handed to the
        // CardData(object) constructor, so the attack-type correction applies to every loaded
        // card.
        List<object> dataList = Json.Deserialize(json) as List<object>;

        for (int i = 0; i < dataList.Count; i++)
        {
            object obj = dataList[i];
            CardData card = new CardData(obj);
            // The key is CardId written as a decimal string, for example card 1005 is stored under
            // "1005".
            Records.Add(card.CardId.ToString(), card);
        }
        return true;
    }

    /// <summary>
    /// カード名(ニックネーム＋タイトル)を連結させた値を取得する
    /// </summary>
    /// <returns></returns>
    public string GetDisplayName()
    {
        // With nickname "A" and name "B" the result is "[A]B"; with an empty or null nickname it
        // is just "B".
        if (string.IsNullOrEmpty(Nickname))
        {
            return CardName;
        }
        else
        {
            return string.Format("[{0}]{1}", Nickname, CardName);
        }
    }

    /// <summary>
    /// ダウンロード開始メッセージを取得する
    /// </summary>
    /// <returns></returns>
    public string GetDownloadMessage()
    {
        // Without a nickname this returns the card name. Otherwise it returns the fixed message,
        // whose format string has no placeholders, so Nickname and CardName do not appear in it.
        if (string.IsNullOrEmpty(Nickname))
        {
            return CardName;
        }
        else
        {
            return string.Format("ダウンロードを開始します。\n\n通信環境によっては完了まで時間がかかります。\nWi-Fi環境での実行を推奨します。", Nickname, CardName);
        }
    }

    protected override string BuildFileKey(string fileName)
    {
        // Prefixes the folder, so "x" becomes "card/x".
        return "card/" + fileName;
    }

    /// <summary>
    /// キャラIDを指定してカードを取得する
    /// </summary>
    /// <returns>カードリスト</returns>
    public static List<CardData> FindByCharaId(uint charaId)
    {
        List<CardData> list = new List<CardData>();

        // All records are copied into a list and scanned one by one, so every lookup costs time in
        // proportion to the whole table.
        List<CardData> tmpList = new List<CardData>(Instance.Records.Values);
        for (int i = 0; i < tmpList.Count; i++)
        {
            if (tmpList[i].CharaId == charaId)
            {
                list.Add(tmpList[i]);
            }
        }

        // Sorts ascending by CardId through unsigned subtraction cast to int: 5 minus 3 gives 2,
        // and 3 minus 5 wraps to 4294967294, which the cast turns into -2.
        list.Sort((x, y) => { return (int)(x.CardId - y.CardId); });

        return list;
    }
}
