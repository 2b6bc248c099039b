/*
 * Turns a puzzle-step counter into hint or answer text for the player. Four parallel string arrays
 * hold a Japanese hint, an English hint, a Japanese answer and an English answer for each step,
 * and all four are indexed by the same hintCt counter. Callers store the step with setHintCt and
 * the kind of text with setHintNum (1 for hint, 2 for answer). They then read the text through
 * getTextHintOrAns or through the two getters directly. In a bonus game, signalled by the
 * PlayerPrefs key "BonusGame" equal to 1, a fixed bonus message replaces the step text. The
 * device's system language picks Japanese or English.
 */
using UnityEngine;

/// <summary>
/// Start and Update are empty, so all behaviour comes from the public setters and getters that
/// other components call.
/// </summary>
public class HintManager : MonoBehaviour
{
    /// <summary>
    /// Current step index, shared by both getters and all four arrays, so entry i of every array
    /// must describe the same step. It starts at 0 for each new component and changes only through
    /// setHintCt. Valid values run from 0 to the array length; the length itself (29 with the
    /// current arrays) selects the "nothing left" message instead of an array entry.
    /// </summary>
    int hintCt;

    //ジャパニーズ  //ヒント
    string[] HintArray = {  "何か使えるものはないか探してみよう。",
                            "持っているものを組み合わせよう。",
                            "時計の針を時計に使ったら、額縁の記号を見てみよう。",
                            "ネイルハンマーを使うところを探してみよう。",
                            "ふいごを使うところを探してみよう。",
                            "本の中を見てみよう。",
                            "水晶玉を棚に使ったら、紙を見てみよう。",
                            "持っているものを組み合わせよう。",
                            "部品を使うところを探してみよう。",
                            "持っているものをよく見てみよう。",
                            "ほうきを使うところを探してみよう。",
                            "水晶玉を棚に使ったら、ゴーレムを見てみよう。",
                            "マッチを使うところを探してみよう。",
                            "大鍋の火を強くしよう。",
                            "猫が前にいたところを探してみよう。",
                            "インクの入ったビンを使うところを探してみよう。",
                            "持っているものをよく見てみよう。",
                            "小さな鍵を使うところを探してみよう。",
                            "レバーを使うところを探してみよう。",
                            "インクを使った紙と、巻物を見てみよう。",
                            "ほうきを使うところを探してみよう。",
                            "蝶を数えてみよう。",
                            "ゴブレットを並べたら、鉱石を見てみよう。",
                            "手鏡を使うところを探してみよう。",
                            "水晶玉を棚に使ったら、箪笥のラベルを見てみよう。",
                            "ハーブとフラスコを使うところを探してみよう。",
                            "フラスコを装置に使ったら、椅子と望遠鏡を見てみよう。",
                            "屋根に映った魔法陣を見てみよう。",
                            "鍵を使って脱出しよう。"};

    //イングリッシュ  //ヒント
    string[] HintEnArray = {"Look for something that can be used",
                            "Combine what you have.",
                            "If you use the hands of the watch for the watch, let's look at the symbols on the picture frame.",
                            "Find a place to use a nail hammer.",
                            "Let's find a place to use the bellows",
                            "Let's look inside the book.",
                            "If you use a crystal ball on the shelf, let's look at the paper.",
                            "Combine what you have.",
                            "Find where to use the parts",
                            "Learn what you have.",
                            "Find where to use the broom",
                            "If you use crystal balls on the shelf, let's look at the golem.",
                            "Find where to use the match",
                            "Strengthen the fire of the large pot.",
                            "Find out where the cat was before",
                            "Find where to use the bin with ink.",
                            "Learn what you have.",
                            "Find where to use the little keys",
                            "Find where to use the lever",
                            "Let's look at paper with ink and scrolls.",
                            "Find where to use the broom",
                            "Let's count the butterflies",
                            "If you line up the goblets, let's look at the ore.",
                            "Find a place to use a hand mirror",
                            "If you put a crystal ball on the shelf, let's look at the label of the rose.",
                            "Look for places to use herbs and flasks",
                            "If you use a flask for the device, let's look at the chair and the telescope.",
                            "Let's take a look at the magicians on the roof.",
                            "Use your key to escape."};


    //ジャパニーズ  //アンサー
    string[] AnswerArray = {"紙の上と本の間からアイテムを手に入れよう。",
                            "持っているものを組み合わせよう。",
                            "時計に書かれている記号を、額縁の中の記号から探して抜き出すと数字の「7:50」の形になる。時計の針を合わせよう。",
                            "ネイルハンマーで額縁を外そう。",
                            "ふいごで地球儀の埃を払おう。",
                            "本に書いてあるアルファベットの大文字は「HMMP」となるので、入力しよう。",
                            "紙に書いてある矢印の順番は「右下、右上、左下、左上」となるので、入力しよう。",
                            "ビンをネイルハンマーで割ろう。",
                            "部品をゴーレムに使おう。",
                            "ふいごの裏側に書いてあるのは「四角丸星丸」となるので、入力しよう。",
                            "スタート地点の戸棚の下にホウキを使って奥にあるものを取ろう。",
                            "ゴーレムの目は「右左右左右右」の順番で光るので、入力しよう。",
                            "マッチでろうそくに火をつけて、鍋にも火をつけよう。",
                            "ふいごで大鍋の火を強くしよう。",
                            "スタート地点の椅子を調べてアイテムを手に入れよう。",
                            "紙にインクの入ったビンを使おう。",
                            "インクが入っていたビンからアイテムを手に入れよう。",
                            "小さな鍵を鳥籠に使おう。",
                            "本棚の本の後ろにレバーを使おう。",
                            "紙に書いてあるアルファベットを巻物の文字に照らし合わせると、左から「3番目、4番目、2番目、１番目」の順番でレバーを倒そう。",
                            "ほうきで箱の蜘蛛の巣を取ろう。",
                            "部屋にいる蝶は「青12黄05」なので、入力しよう。",
                            "鉱石を見ると「紫青緑黄」の順となるので、ゴブレットを並び替えよう。",
                            "手鏡を屋根裏部屋の机に使おう。",
                            "2つある箪笥のラベルを合わせると「無白無白（改行）白無白無（改行）白無無白（改行）無白白無」となるので入力しよう。",
                            "ハーブとフラスコを大鍋に使おう。",
                            "椅子の背の鏡文字と円の模様を組み合わせると「E=右、F=下、H=左」、望遠鏡から見えるコウモリは「右下左右下右左」の順で飛ぶので照らし合わせると、正解は「EFHEFEH」となるので入力しよう。",
                            "魔法陣は左右反転すると上から時計回りに「杯\u3000月\u3000剣\u3000星\u3000太陽」となるので、カードを並べよう。",
                            "鍵を使って脱出しよう。"};

    //イングリッシュ  //アンサー
    string[] AnswerEnArray = {  "Let's get items from on paper and between books",
                                "Combine what you have.",
                                "If you look for the symbol written on the watch from the symbol in the picture frame and extract it, it will be in the form of the number \"7:50\". Let's set the hands of the watch. ",
                                "Let's remove the picture frame with a nail hammer.",
                                "Drop the globe with a bellows.",
                                "The upper case of the alphabet written in the book is \"HMMP\", so let's enter it. ",
                                "The order of the arrows written on the paper is \"lower right, upper right, lower left, upper left\" so let's enter. ",
                                "Break the bottle with a nail hammer.",
                                "Use parts for golems",
                                "Because what is written on the back of the bellows is \"Square Round Star Circle\" , let's enter. ",
                                "Use the broom below the closet at the starting point to get what's behind you.",
                                "Golem eyes glow in the order \"right, left, right, right, right\" so let's enter. ",
                                "Lit a candle with a match and set a light on the pot.",
                                "Let's strengthen the fire of the large pot.",
                                "Check the chair at the starting point and get the item.",
                                "Use a bottle of ink on paper.",
                                "Let's get the item from the bin that contained the ink.",
                                "Use the little key for the bird cage",
                                "Use the lever behind a bookshelf book.",
                                "Let's compare the alphabet written on the paper with the letters of the scroll, and try to defeat the lever in the order of \"3rd, 4th, 2nd, 1st\" from the left. ",
                                "Let's get a box's cobweb with a broom.",
                                "Because the butterfly in the room is \"blue 12 yellow 05\", let's enter. ",
                                "If you look at the ore, it will be in the order of \"purple blue green yellow\", so let's sort the goblets. ",
                                "Use a hand mirror for the desk in the attic.",
                                "If you put the two labels together, it will be \"No white no white (line feed) white no white no (line feed) white no nothing white (line feed) no white white no\". ",
                                "Use herbs and flasks in a large pot.",
                                "Combination of mirror letters of the chair and the pattern of the circle \"E = Right, F = Down, H = Left\", bats seen from the telescope fly in the order of \"Right bottom bottom right bottom right\" Will be \"EFHEFEH\" so let's enter. ",
                                "The magic circle is flipped from top to bottom,\"Cup Moon Sword Star Sun\", so arrange the cards. ",
                                "Use your key to escape."};

    void Start()
    {

    }

    void Update()
    {

    }

    /// <summary>
    /// Stores the step both in the field and in PlayerPrefs under "HintCt"; the getters read the
    /// field, not the saved value. There is no range check here, so an out-of-range value only
    /// fails later, when a getter indexes an array.
    /// </summary>
    public void setHintCt(int intCt)
    {
        PlayerPrefs.SetInt("HintCt", intCt);
        hintCt = intCt;
    }

    /// <summary>
    /// Returns the hint for the current step. With hintCt 2 on a non-Japanese device it returns
    /// HintEnArray[2], the picture-frame hint. With hintCt 29 it returns the fixed "nothing
    /// anymore" sentence, because 29 equals HintEnArray.Length.
    /// </summary>
    public string getHintText()
    {
        // The bonus check comes before the language and step checks, so in a bonus game hintCt is
        // ignored and no index can go out of range.
        if (PlayerPrefs.GetInt("BonusGame") == 1)
        {
            // Any system language other than Japanese falls back to English, not only English
            // itself.
            if (Application.systemLanguage != SystemLanguage.Japanese) { return "Let's escape from the door looking for 5 items hidden somewhere."; }
            else { return "どこかに隠された５つのアイテムを探して扉から脱出しよう。"; }
        }
        else
        {
            if (Application.systemLanguage != SystemLanguage.Japanese)
            {
                // Equality with Length is the only bound check. A value equal to Length gets the
                // end message, while a negative value or one above Length makes the array access
                // throw IndexOutOfRangeException.
                if (hintCt == HintEnArray.Length)
                {
                    return "It looks like nothing anymore. Let 's leave the room soon.";
                }
                return HintEnArray[hintCt];
            }
            else
            {
                // Same bound rule against the Japanese array. Both hint arrays have 29 entries, so
                // the end message appears at the same step in either language.
                if (hintCt == HintArray.Length)
                {
                    return "もう何もないみたい。早く部屋を出よう。";
                }
                return HintArray[hintCt];
            }
        }
    }

    /// <summary>
    /// Selects what getTextHintOrAns returns: 1 for the hint, 2 for the answer, and an empty string
    /// for anything else. It stays 0 until setHintNum is called.
    /// </summary>
    int intHintNum;
    public void setHintNum(int num)
    {
        intHintNum = num;
    }

    /// <summary>
    /// Follows getHintText step for step but reads the answer arrays, so the same hintCt yields the
    /// answer that matches the hint. The bonus messages are worded slightly differently from those
    /// in getHintText.
    /// </summary>
    public string getAnswerText()
    {
        if (PlayerPrefs.GetInt("BonusGame") == 1)
        {
            if (Application.systemLanguage != SystemLanguage.Japanese) { return "Let's get out of the room looking for 5 items hidden somewhere."; }
            else { return "どこかに隠された５つのアイテムを探して部屋から出よう。"; }
        }
        else
        {
            if (Application.systemLanguage != SystemLanguage.Japanese)
            {
                // Checked against the answer array's own length. The end message lines up with the
                // hint getter only while the answer arrays keep the same entry count as the hint
                // arrays.
                if (hintCt == AnswerEnArray.Length)
                {
                    return "It looks like nothing anymore. Let 's leave the room soon.";
                }
                return AnswerEnArray[hintCt];
            }
            else
            {
                if (hintCt == AnswerArray.Length)
                {
                    return "もう何もないみたい。早く部屋を出よう。";
                }
                return AnswerArray[hintCt];
            }
        }
    }

    /// <summary>
    /// Used after a rewarded ad ends, when the caller no longer tracks whether a hint or an answer
    /// was requested. It relies on setHintNum having been called before the ad started.
    /// </summary>
    public string getTextHintOrAns()
    {
        if (intHintNum == 1) return this.getHintText();
        else if (intHintNum == 2) return this.getAnswerText();
        // Reached when intHintNum is 0 (never set) or any value other than 1 or 2, so the panel
        // shows blank text rather than throwing.
        return string.Empty;
    }

    /// <summary>
    /// Returns the in-memory step, not the PlayerPrefs copy written by setHintCt.
    /// </summary>
    public int getHintCt()
    {
        return hintCt;
    }

}
