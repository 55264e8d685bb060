/*
 * Static lookup tables of strings, each read by a small integer index, sit beside a
 * number-to-background switch and a lazily loaded cache of passive data records searched by id.
 * Several tables are parallel and must be read with the same index: rankValue and rankBackImage
 * (18 entries each), jobValue and jobImage (7 each), and partyValue and flagImage (14 each). The
 * class holds no bounds checks, so an index outside a table's length throws
 * IndexOutOfRangeException.
 */
using System.Collections.Generic;

public class ExValue
{
    /// <summary>
    /// There are 18 entries: six letters, each with three steps (plain, +, ++), ordered from lowest
    /// to highest.
    /// </summary>
    public static string[] rankValue = new string[] { "E", "E+", "E++", "D", "D+", "D++", "C", "C+", "C++", "B", "B+", "B++", "A", "A+", "A++", "S", "S+", "S++" };
    /// <summary>
    /// Every run of three consecutive ranks shares one base image, so the base number is index / 3.
    /// For example, index 0–2 gives fc_base_00 and index 15–17 gives fc_base_05.
    /// </summary>
    public static string[] rankBackImage = new string[] { "fc_base_00", "fc_base_00", "fc_base_00", "fc_base_01", "fc_base_01", "fc_base_01", "fc_base_02", "fc_base_02", "fc_base_02", "fc_base_03", "fc_base_03", "fc_base_03", "fc_base_04", "fc_base_04", "fc_base_04", "fc_base_05", "fc_base_05", "fc_base_05" };

    public static string[] resourceImage = new string[] { "ui_icon_resource01", "ui_icon_resource02", "ui_icon_resource03", "ui_icon_resource04", "ui_icon_resource05" };
    public static string[] divineImage = new string[] { "ui_icon_w01", "ui_icon_w02", "ui_icon_w03", "ui_icon_w04", "ui_icon_w05", "ui_icon_w06" };
    /// <summary>
    /// Each entry lines up with jobImage at the same index: index 0 uses ui_icon_e01 and index 6
    /// uses ui_icon_e07.
    /// </summary>
    public static string[] jobValue = new string[] { "ブレイダー", "ランサー", "シューター", "キャスター", "ガーダー", "デストロイヤー", "ヒーラー" };
    public static string[] jobImage = new string[] { "ui_icon_e01", "ui_icon_e02", "ui_icon_e03", "ui_icon_e04", "ui_icon_e05", "ui_icon_e06", "ui_icon_e07" };
    public static string[] itemImage = new string[] { "ui_icon_item01", "ui_icon_item02", "ui_icon_item03", "ui_icon_item04", "ui_icon_item05", "ui_icon_item06", "ui_icon_item07", "ui_icon_item08", "ui_icon_item09", "ui_icon_item10", "ui_icon_item11", "ui_icon_item12", "ui_icon_item13" };
    public static string[] missionIcon = new string[] { "ui_icon_map", "ui_icon_battle", "ui_icon_heart", "ui_icon_speak" };
    /// <summary>
    /// Each entry lines up with flagImage at the same index. A flag's numeric suffix equals the
    /// party index, for example index 13 gives ui_icon_flags_13.
    /// </summary>
    public static string[] partyValue = new string[] { "予備軍", "ヴァーリ軍", "ヴァルハラ軍", "ヘルグリンド軍", "ギムレー軍", "ヨーツンヘイム軍", "神族軍", "所属不明軍", "魔族軍", "フリージ軍", "ヴェズルング軍", "スルト軍", "極夜の軍勢", "アースガルズ皇軍" };
    public static string[] flagImage = new string[] { "ui_icon_flags_0", "ui_icon_flags_1", "ui_icon_flags_2", "ui_icon_flags_3", "ui_icon_flags_4", "ui_icon_flags_5", "ui_icon_flags_6", "ui_icon_flags_7", "ui_icon_flags_8", "ui_icon_flags_9", "ui_icon_flags_10", "ui_icon_flags_11", "ui_icon_flags_12", "ui_icon_flags_13" };
    public static string[] typeValue = new string[] { "亜人", "魔獣", "妖精", "倭国", "悪魔", "不死", "造魔", "竜族", "蟲族", "兵卒", "傭兵", "聖職", "神族", "英雄", "混沌" };
    /// <summary>
    /// There are 40 entries, and the suffix is the index plus one: index 0 gives ui_icon_mdr_01 and
    /// index 39 gives ui_icon_mdr_40.
    /// </summary>
    public static string[] MedalionImage = new string[] { "ui_icon_mdr_01", "ui_icon_mdr_02", "ui_icon_mdr_03", "ui_icon_mdr_04", "ui_icon_mdr_05", "ui_icon_mdr_06", "ui_icon_mdr_07", "ui_icon_mdr_08", "ui_icon_mdr_09", "ui_icon_mdr_10", "ui_icon_mdr_11", "ui_icon_mdr_12", "ui_icon_mdr_13", "ui_icon_mdr_14", "ui_icon_mdr_15", "ui_icon_mdr_16", "ui_icon_mdr_17", "ui_icon_mdr_18", "ui_icon_mdr_19", "ui_icon_mdr_20", "ui_icon_mdr_21", "ui_icon_mdr_22", "ui_icon_mdr_23", "ui_icon_mdr_24", "ui_icon_mdr_25", "ui_icon_mdr_26", "ui_icon_mdr_27", "ui_icon_mdr_28", "ui_icon_mdr_29", "ui_icon_mdr_30", "ui_icon_mdr_31", "ui_icon_mdr_32", "ui_icon_mdr_33", "ui_icon_mdr_34", "ui_icon_mdr_35", "ui_icon_mdr_36", "ui_icon_mdr_37", "ui_icon_mdr_38", "ui_icon_mdr_39", "ui_icon_mdr_40" };
    /// <summary>
    /// There are ten entries, used as a list of default names.
    /// </summary>
    public static string[] initDivName = new string[] { "第１師団", "第２師団", "第３師団", "第４師団", "第５師団", "第６師団", "第７師団", "第８師団", "第９師団", "第１０師団" };
    
    /// <summary>
    /// Each name starts with its own two-digit index, from 00 through 19.
    /// </summary>
    public static string[] MasksImage = new string[] { "00icon_x48_男", "01icon_x48_女", "02icon_x48_人", "03icon_x48_魔", "04icon_x48_神", "05icon_x48_獣", "06icon_x48_樹", "07icon_x48_海", "08icon_x48_器", "09icon_x48_竜", "10icon_x48_死", "11icon_x48_蟲", "12icon_x48_炎", "13icon_x48_雷", "14icon_x48_氷", "15icon_x48_毒", "16icon_x48_飛", "17icon_x48_騎", "18icon_x48_夜", "19icon_x48_超" };

    /// <summary>
    /// Maps a number to a chapter-call background name. Listed values pick a specific image, and
    /// everything else ends at the final return and gives bg0. For example, 25 gives bg4, 17 gives
    /// bg11 and 205 gives bg16, while 150, 44 and -1 all give bg0.
    /// </summary>
    public static string GetBackImage(int n)
    {
        switch(n)
        {
            // Unlisted values break out of the switch and reach the bg0 return below, so default
            // and the first case group give the same result.
            default: break;

            case  0:  
            case  1:  
            case  2:  case  3:  case  4:  case  5:  case  6:  case  7:  case  8:  
            case  9:  case 10:  case 101: case 102: case 103: case 104: case 105: case 106: case 107: case 108:
            case 16:  case 21:  case 27:  case 32:
                return "uiChapterCall_bg0";

            case 11:  case 12:
                return "uiChapterCall_bg1";
            case 13:  case 14:  case 15:
                return "uiChapterCall_bg2";
            case 17:
                return "uiChapterCall_bg11";
            case 18:  case 19:  case 20:
                return "uiChapterCall_bg3";
            case 22:
                return "uiChapterCall_bg12";
            case 23:
                return "uiChapterCall_bg15";
            case 24:  case 25:  case 26:
                return "uiChapterCall_bg4";
            case 28:
                return "uiChapterCall_bg13";
            case 29:  case 30:  case 31:
                return "uiChapterCall_bg5";
            case 33:
                return "uiChapterCall_bg14";
            case 34:  case 35:  case 36:
                return "uiChapterCall_bg6";
            case 37:  case 38:  case 39:
                return "uiChapterCall_bg7";
            case 40:  case 41:  case 42:
                return "uiChapterCall_bg8";
            case 43:
                return "uiChapterCall_bg9";
            case 201: case 202: case 203: case 204: case 205: case 206: case 207: case 208: case 209: case 210:
                return "uiChapterCall_bg16";
                
        }
        return "uiChapterCall_bg0";
    }
    
    /// <summary>
    /// This is null until the first GetPassiveDataSet call. After that call, the loaded list is
    /// reused for every later lookup.
    /// </summary>
    private static List<DataSet.PassiveDataSet> _passiveDataSet = null;

    public static DataSet.PassiveDataSet GetPassiveDataSet(string id)
    {
        // The data set is read only on the first call, and later calls reuse the cached list.
        _passiveDataSet = _passiveDataSet ?? BinaryLoad.ReadDataSet<DataSet.PassiveDataSet>();
        // List.Find returns the first record whose id matches. If none matches, it returns the
        // type's default value.
        return _passiveDataSet.Find(a => a.id == id);
    }
}
