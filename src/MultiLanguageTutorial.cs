/*
 * Sets the text of a UI Text on the same GameObject once, at startup, choosing from tables of
 * translated tutorial and menu strings. Start reads the device's system language and enters at
 * most one of five language branches, then picks a string in it by the inspector value idClass. It
 * writes the string only when one was found, so for any other language or any unmatched id the
 * Text keeps whatever it already shows. Nothing runs after Start, so later changes to idClass or
 * to the language have no effect on the displayed text.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Being a MonoBehaviour, Unity calls Start once on this component after it is enabled and before
/// its first Update, which is the only point where the text is chosen.
/// </summary>
public class MultiLanguageTutorial : MonoBehaviour
{

    /// <summary>
    /// Selects which message Start shows and is set per instance in the inspector. The Vietnamese,
    /// Chinese and Japanese branches handle ids 1 to 21, and the Indonesian and French branches
    /// handle 1 to 18. Any other value, including the default 0, matches no case and leaves the
    /// Text untouched.
    /// </summary>
    public int idClass;

    // Use this for initialization
    void Start()
    {
       

        // An empty string marks the case where no translation was found, and the length check at
        // the end depends on this. A case that assigned an empty string would therefore look the
        // same as a missed id.
        string text = string.Empty;

        // Application.systemLanguage is read again in each else-if condition. The conditions
        // exclude one another, so at most one switch runs. A device set to a language not tested
        // here, such as English or German, skips every branch.
        if (Application.systemLanguage == SystemLanguage.Vietnamese)
        {

            // Every branch uses the same id numbering, so one idClass value picks the entry at
            // that number in whichever branch runs.
            switch (idClass)
            {
                case 1:
                    // Strings use \n to break lines, and the Text component shows each part on its
                    // own line.
                    text = "Hộp Elite có rất nhiều giá trị.\n Chúng chứa nhiều pacecraft cards.\nNếu bạn cần thêm sức mạnh hãy vào elite boxes"; break;
                case 2:
                    text = "Xin chào Tướng Quân!\nHãy di chuyển ngón tay để điều khiển phi thuyền"; break;
                case 3:
                    text = "NGUY HIỂM ! Có rất nhiều thiên thạch đằng trước sử dụng phi hành đoàn sẽ giúp Tướng Quân phá hủy chúng!!!"; break;
                case 4:
                    text = "Tướng Quân có thể sử dụng phi hành đoàn trợ giúp  ! Click vào đây để thấy phi hành đoàn."; break;
                case 5:
                    text = "RẤT TỐT !\nBây giờ Ngài hãy sử dụng tên lửa từ phi thuyền!\nClick vào đây để sử dụng."; break;
                case 6:
                    text = "NGUY HIỂM ! Có 1 con Boss nhỏ đang tấn công với nhiều loại vũ khí. Sử dụng tất cả vũ khí để chiến đấu !"; break;
                case 7:
                    text = "Tướng Quân! Hãy nâng cấp Phi thuyền để có sức mạnh lớn hơn! Giết hết kẻ địch ! Bảo vệ thiên hà và trái đất."; break;
                case 8:
                    text = "BẠN KHÔNG CÓ ĐỦ CRYSTAL !"; break;
                case 9:
                    text = "CỨU TÔI !"; break;
                case 10:
                    text = "CỨU TÔI !"; break;
                case 11:
                    text = "BẠN CÓ MUỐN TRỞ LẠI MENU ?"; break;
                case 12:
                    text = "Phi thuyền đã được sửa chữa!"; break;
                case 13:
                    text = "Bỏ Qua"; break;
                case 14:
                    text = "Xin chào tướng quân! Rất vui được gặp ngày!"; break;
                case 15:
                    text = "Một sức mạnh hoàn hảo khi bạn cần. Nó sẽ mang lại sức mạnh lớn cho Tướng Quân!"; break;
                case 16:
                    text = "Xem Video nhận 2 crystal"; break;
                case 17:
                    text = "Nhập Gift code để nhận quà"; break;
                case 18:
                    text = "Vô Hạn"; break;
                case 19:
                    text = "Bạn sẽ chiến đấu với 1 người khác. Người chơi có số điểm cao hơn sau khi kết thúc sẽ là người chiến thắng và sẽ có số tiền thưởng bằng số tiền cược."; break;
                case 20:
                    text = "Bạn sẽ chiến đấu với 3 người khác. Người chơi có số điểm cao hơn sau khi kết thúc sẽ là người chiến thắng và sẽ có số tiền thưởng bằng số tiền cược."; break;
                case 21:
                    // Worked example: with idClass 21 on a Vietnamese device, this case sets the
                    // long prize-split message with its 60%, 30% and 10% shares, so the length
                    // check passes and the Text shows it. The same id on an Indonesian device
                    // finds no case, and the Text is left unchanged.
                    text = "Bạn sẽ chiến đấu với 9 người khác. Người chơi có số điểm cao hơn sau khi kết thúc sẽ là người chiến thắng. Người thắng đầu sẽ nhận 60% tổng tiền cược \n Người về nhì sẽ được 30% tổng số tiền cược \n người về thứ 3 sẽ được 10% tổng tiền cược!"; break;

                // An id with no case ends here and leaves text empty, so Start writes nothing.
                default: break;


            }
        }
        else if (Application.systemLanguage == SystemLanguage.Chinese || Application.systemLanguage == SystemLanguage.ChineseSimplified || Application.systemLanguage == SystemLanguage.ChineseTraditional)
        {



            // The Chinese branch serves the generic, Simplified and Traditional enum values with
            // one table, so all three get these same strings.
            switch (idClass)
            {
                case 1:
                    text = "精英盒甚至更有价值。\n它们包含更多的航天器卡。\n如果你需要一些额外的火力，精英盒子是要走的路"; break;
                case 2:
                    text = "你好陆军！\n请移动你的手指来控制飞船"; break;
                case 3:
                    text = "危险！ 前面有很多流星使用机组人员来帮助泉将摧毁他们！"; break;
                case 4:
                    text = "将军泉可以使用帮助组员！ 点击这里查看船员。"; break;
                case 5:
                    text = "非常好！\n现在用飞船上的火箭!\n点击这里使用."; break;
                case 6:
                    text = "危险！一个小老板正在用各种武器攻击. 使用所有武器来打！"; break;
                case 7:
                    text = "将军泉！升级工艺有更大的力量！杀死所有的敌人！ 保卫星系和地球。"; break;
                case 8:
                    text = "你没有任何晶体！"; break;
                case 9:
                    text = "救我 !"; break;
                case 10:
                    text = "救我 !"; break;
                case 11:
                    text = "你想回来 MENU ?"; break;
                case 12:
                    text = "这艘船被修好了!"; break;
                case 13:
                    text = "跳过通行证"; break;
                case 14:
                    text = "船长你好！ 很高兴见到你！"; break;
                case 15:
                    text = "当你最需要它的时候，一个完美的加电为你最需要的时候提供完美的加电"; break;
                case 16:
                    text = "看广告得到2晶体"; break;
                case 17:
                    text = "输入您的礼物代码以接收礼物"; break;
                case 18:
                    text = "ENDLESS"; break;
                case 19:
                    text = "你会打另一个人。 在结束后得分较高的玩家将成为赢家，奖金金额等于下注金额"; break;
                case 20:
                    text = "您将与其他3名球员进行战斗，完成后得分更高的球员将成为赢家，奖金金额等于下注金额。"; break;
                case 21:
                    text = "您将与其他9名获胜后获得更高分数的球员一争高下。”第一名获胜者将获得总利益的60％。\n 第二名获胜者将获得总数的 30％ \n  第三名投注将是总投注的10％！"; break;

                default: break;


            }
        }
        else if (Application.systemLanguage == SystemLanguage.Japanese)
        {


            // The Japanese table fills the same id slots, 1 to 21.
            switch (idClass)
            {
                case 1:
                    text = "エリートボックスはさらに価値があります。\n彼らははるかに多くの宇宙船カードを含んでいます。\nあなたが余分な火力を必要としているなら、エリートボックスが道のりです"; break;
                case 2:
                    text = "こんにちは軍隊！\nあなたの指を宇宙船を制御するために移動してください"; break;
                case 3:
                    text = "危険！ 正面には、クアンが将軍たちを破壊するのを助けるために乗組員を使用する多くの流星がある！"; break;
                case 4:
                    text = "一般的なクアンは助けの乗組員を使用することができます！ 乗組員を見るにはここをクリックしてください。"; break;
                case 5:
                    text = "非常に良い！\nあなたは宇宙船からロケットを使用して！\nここに使用する。"; break;
                case 6:
                    text = "危険！ 小さなボスが様々な武器で攻撃しています。 すべての武器を使って戦う！"; break;
                case 7:
                    text = "一般的なクアン！ より大きな力を持つように工芸品をアップグレードしてください！ すべての敵を殺す！ 銀河と地球を守ってください。"; break;
                case 8:
                    text = "あなたはどんな結晶も持っていません！"; break;
                case 9:
                    text = "私の友達"; break;
                case 10:
                    text = "私の友達"; break;
                case 11:
                    text = "メニューを元に戻しますか？"; break;
                case 12:
                    text = "海賊は修理されました！"; break;
                case 13:
                    text = "スキップ"; break;
                case 14:
                    text = "こんにちはキャプテン！ はじめまして！"; break;
                case 15:
                    text = "あなたが最も必要とするときのための完璧なパワーアップあなたが最も必要とするときのための完璧なパワーアップ"; break;
                case 16:
                    text = "時計の広告は2クリスタルを得る"; break;
                case 17:
                    text = "ギフトを受け取るギフトコードを入力してください"; break;
                case 18:
                    text = "無限"; break;
                case 19:
                    text = "あなたは他の人と戦うでしょう。 終了後に高い得点を獲得したプレイヤーは勝者となり、賭け金額と同じボーナス額になります。"; break;
                case 20:
                    text = "あなたは3人の他のプレイヤーと戦います。終了後に高い得点を獲得したプレーヤーは、勝者となり、賭け金額と同じボーナス額になります。"; break;
                case 21:
                    text = "終了後に得点が高い他の9人のプレイヤーと戦うことになります。最初の勝者は総ステークの60％を受け取ります。\n 2番目の勝者は合計の30％を受け取ります。 \n 3位ベットは合計ベットの10％になります！"; break;


                default: break;


            }
        }
        else if (Application.systemLanguage == SystemLanguage.Indonesian)
        {



            // The Indonesian table, like the French one below, stops at id 18. Ids 19 to 21 reach
            // default, and the Text keeps its existing content.
            switch (idClass)
            {


                case 1:
                    text = "Kotak-kotak Elite bahkan lebih berharga.\nMereka berisi kartu wahana antariksa yang jauh lebih tinggi.\nJika Anda membutuhkan tambahan tenaga api, kotak elit adalah cara untuk pergi"; break;
                case 2:
                    text = "Halo Pahlawan!\nTolong gerakkan jari Anda untuk mengendalikan pesawat ruang angkasa"; break;
                case 3:
                    text = "BERBAHAYA! Ada banyak meteor di depan yang menggunakan kru untuk membantu Jenderal Quan menghancurkannya !!!"; break;
                case 4:
                    text = "Jenderal Quan bisa menggunakan kru bantuan! Klik disini untuk melihat kru."; break;
                case 5:
                    text = "Sangat bagus!\nDo Anda menggunakan roket dari pesawat ruang angkasa!\nClick di sini untuk digunakan."; break;
                case 6:
                    text = "BERBAHAYA! Seorang bos kecil menyerang dengan berbagai senjata. Gunakan semua senjata untuk melawan!"; break;
                case 7:
                    text = "Jenderal Quan! Upgrade kerajinan untuk memiliki kekuatan yang lebih besar! Bunuh semua musuh Pertahankan galaksi dan bumi."; break;
                case 8:
                    text = "ANDA TIDAK KRISTAL !"; break;
                case 9:
                    text = "TEMAN SAYA !"; break;
                case 10:
                    text = "TEMAN SAYA !"; break;
                case 11:
                    text = "ANDA INGIN KEMBALI MENU ?"; break;
                case 12:
                    text = "Pesawat itu diperbaiki!"; break;
                case 13:
                    text = "Melewatkan"; break;
                case 14:
                    text = "Halo, kapten! Senang bertemu denganmu!"; break;
                case 15:
                    text = "Kekuatan yang sempurna untuk saat Anda membutuhkannya Daya yang sempurna untuk saat Anda sangat membutuhkannya"; break;
                case 16:
                    text = "iklan tonton mendapatkan 2 kristal"; break;
                case 17:
                    text = "Masukkan kode hadiah Anda untuk menerima Hadiah"; break;
                case 18:
                    text = "TANPA AKHIR"; break;



                default: break;


            }

        }
        else if (Application.systemLanguage == SystemLanguage.French)
        {



            switch (idClass)
            {


                case 1:
                    text = "Les boîtes Elite sont encore plus utiles.\nIls contiennent beaucoup plus de cartes spatiales.\nSi vous avez besoin d'une puissance de feu supplémentaire, les boîtes d'élite sont la voie à suivre"; break;
                case 2:
                    text = "Bonjour Armée!\nPlease déplacez votre doigt pour contrôler le vaisseau spatial"; break;
                case 3:
                    text = "DANGER! Il y a beaucoup de météores à l'avant qui utilisent l'équipe pour aider le Général Quan à les détruire !!!"; break;
                case 4:
                    text = "Général Quan peut utiliser l'équipe d'aide! Cliquez ici pour voir l'équipage."; break;
                case 5:
                    text = "Très bien!\nVous utilisez un missile du dirigeable\nCliquez ici pour l'utiliser."; break;
                case 6:
                    text = "DANGER! Un petit boss attaque avec une variété d'armes. Utilisez toutes les armes pour se battre!"; break;
                case 7:
                    text = "Général Quan! Améliorez le vaisseau pour avoir plus de puissance! Tuez tous les ennemis! Défendre la galaxie et la terre."; break;
                case 8:
                    text = "VOUS N'ÊTES PAS CRISTAL !"; break;
                case 9:
                    text = "SAUVE-MOI!"; break;
                case 10:
                    text = "SAUVE-MOI !"; break;
                case 11:
                    text = "Vous voulez revenir MENU ?"; break;
                case 12:
                    text = "L'engin a été réparé!"; break;
                case 13:
                    text = "Sauter"; break;
                case 14:
                    text = "Bonjour capitaine! Ravi de vous rencontrer!"; break;
                case 15:
                    text = "Une mise sous tension parfaite lorsque vous en avez le plus besoin Une mise sous tension parfaite lorsque vous en avez le plus besoin"; break;
                case 16:
                    text = "regarder les annonces obtenir 2 cristal"; break;
                case 17:
                    text = "Entrez votre code cadeau pour recevoir le cadeau"; break;
                case 18:
                    text = "ENDLESS"; break;



                // This is the last fallback in the final branch. Past this point, text is empty
                // for any language or id not matched above.
                default: break;


            }

        }

        // Start overwrites the Text only when a string was chosen, so the text authored in the
        // scene serves as the fallback for unlisted languages and ids. GetComponent<Text>() needs
        // a UnityEngine.UI.Text on this same GameObject. The lookup happens only once, since Start
        // runs once per component.
        if (text.Length > 0)
            GetComponent<Text>().text = text;
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
