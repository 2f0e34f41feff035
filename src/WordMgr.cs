/*
 * Holds the word table and the typing logic for the words on screen. WordData draws a random Word,
 * and the range it may draw from widens with the level. setWordFrame turns that Word into a
 * WordFrame whose initials don't clash with any active word. inputKey checks each key against the
 * locked word, or searches the active words for one that accepts the key and locks onto it.
 * Progress, misses, completion and lock changes are reported through the Action callbacks by frame
 * id, while list indices serve only as the lock position.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// ワード全体のデータ
/// </summary>
public class WordData
{

	/// <summary>
	/// Fixed table of 361 entries filled by the constructor; getWord reads it by index, so its
	/// length sets both draw ranges.
	/// </summary>
	Word[] data = new Word[361];

	/// <summary>
	/// データセット
	/// </summary>
	public WordData ()
	{
		// Entries run roughly from short to long romaji, and getWord(level) depends on this
		// because lower levels draw only from the front of the table. Each Word is built as
		// (Japanese text, romaji to type).
		data [0] = new Word ("目", "ME");
		data [1] = new Word ("木", "KI");
		data [2] = new Word ("青", "AO");
		data [3] = new Word ("手", "TE");
		data [4] = new Word ("愛", "AI");
		data [5] = new Word ("斧", "ONO");

		data [6] = new Word ("秋", "AKI");
		data [7] = new Word ("アリ", "ARI");
		data [8] = new Word ("赤", "AKA");
		data [9] = new Word ("足", "ASI");
		data [10] = new Word ("エビ", "EBI");
		data [11] = new Word ("エコ", "EKO");
		data [12] = new Word ("うで", "UDE");

		data [13] = new Word ("雨", "AME");
		data [14] = new Word ("ゾウ", "ZOU");
		data [15] = new Word ("牛", "USI");
		data [16] = new Word ("うどん", "UDON");
		data [17] = new Word ("ニラ", "NIRA");
		data [18] = new Word ("町", "MATI");
		data [19] = new Word ("ネコ", "NEKO");

		data [20] = new Word ("沼", "NUMA");
		data [21] = new Word ("意見", "IKEN");
		data [22] = new Word ("晴れ", "HARE");
		data [23] = new Word ("英語", "EIGO");
		data [24] = new Word ("パリ", "PARI");
		data [25] = new Word ("雪", "YUKI");
		data [26] = new Word ("夏", "NATU");

		data [27] = new Word ("汚染", "OSEN");
		data [28] = new Word ("指", "YUBI");
		data [29] = new Word ("白", "SIRO");
		data [30] = new Word ("黒", "KURO");
		data [31] = new Word ("ゼロ", "ZERO");
		data [32] = new Word ("宿", "YADO");
		data [33] = new Word ("ピザ", "PIZA");

		data [34] = new Word ("事故", "JIKO");
		data [35] = new Word ("虫", "MUSI");
		data [36] = new Word ("妻", "TUMA");
		data [37] = new Word ("移動", "IDOU");
		data [38] = new Word ("冬", "HUYU");
		data [39] = new Word ("春", "HARU");
		data [40] = new Word ("ふとん", "HUTON");

		data [41] = new Word ("お見合い", "OMIAI");
		data [42] = new Word ("時間", "JIKAN");
		data [43] = new Word ("ギャグ", "GYAGU");
		data [44] = new Word ("視点", "SITEN");
		data [45] = new Word ("うなじ", "UNAJI");
		data [46] = new Word ("ぱんつ", "PANTU");
		data [47] = new Word ("ネット", "NETTO");

		data [48] = new Word ("トイレ", "TOIRE");
		data [49] = new Word ("スープ", "SU-PU");
		data [50] = new Word ("マック", "MAKKU");
		data [51] = new Word ("メール", "ME-RU");
		data [52] = new Word ("ファイル", "FAIRU");
		data [53] = new Word ("銀河", "GINGA");
		data [54] = new Word ("にほん", "NIHON");

		data [55] = new Word ("世界", "SEKAI");
		data [56] = new Word ("パワー", "PAWA-");
		data [57] = new Word ("ユーロ", "YU-RO");
		data [58] = new Word ("ラー油", "RA-YU");
		data [59] = new Word ("被害", "HIGAI");
		data [60] = new Word ("うなぎ", "UNAGI");
		data [61] = new Word ("宇宙", "UTYUU");

		data [62] = new Word ("ウワサ", "UWASA");
		data [63] = new Word ("ライブ", "RAIBU");
		data [64] = new Word ("ローマ", "RO-MA");
		data [65] = new Word ("ロマン", "ROMAN");
		data [66] = new Word ("絵文字", "EMOJI");
		data [67] = new Word ("ピアノ", "PIANO");
		data [68] = new Word ("ロシア", "ROSIA");

		data [69] = new Word ("岩手", "IWATE");
		data [70] = new Word ("電話", "DENWA");
		data [71] = new Word ("安全", "ANZEN");
		data [72] = new Word ("ピース", "PI-SU");
		data [73] = new Word ("イケメン", "IKEMEN");
		data [74] = new Word ("地元", "JIMOTO");
		data [75] = new Word ("野球", "YAKYUU");

		data [76] = new Word ("発想", "HASSOU");
		data [77] = new Word ("先生", "SENSEI");
		data [78] = new Word ("レンコン", "RENKON");
		data [79] = new Word ("関西", "KANSAI");
		data [80] = new Word ("エプロン", "EPURON");
		data [81] = new Word ("資格", "SIKAKU");
		data [82] = new Word ("目次", "MOKUJI");

		data [83] = new Word ("くもり", "KUMORI");
		data [84] = new Word ("送信", "SOUSIN");
		data [85] = new Word ("交際", "KOUSAI");
		data [86] = new Word ("アイドル", "AIDORU");
		data [87] = new Word ("微妙", "BIMYOU");
		data [88] = new Word ("挫折", "ZASETU");
		data [89] = new Word ("ロスト", "ROSUTO");

		data [90] = new Word ("孔明", "KOUMEI");
		data [91] = new Word ("携帯", "KEITAI");
		data [92] = new Word ("ラーメン", "RA-MEN");
		data [93] = new Word ("メーター", "ME-TA-");
		data [94] = new Word ("緑", "MIDORI");
		data [95] = new Word ("リア充", "RIAJUU");
		data [96] = new Word ("メモリ", "MEMORI");

		data [97] = new Word ("解説", "KAISETU");
		data [98] = new Word ("パソコン", "PASOKON");
		data [99] = new Word ("ツンデレ", "TUNDERE");
		data [100] = new Word ("巫女さん", "MIKOSAN");
		data [101] = new Word ("出馬", "SHUTUBA");
		data [102] = new Word ("説明", "SETUMEI");
		data [103] = new Word ("お祭り", "OMATURI");

		data [104] = new Word ("お弁当", "OBENTOU");
		data [105] = new Word ("プッツリ", "PUTTURI");
		data [106] = new Word ("わからん", "WAKARAN");
		data [107] = new Word ("息抜き", "IKINUKI");
		data [108] = new Word ("パレード", "PARE-DO");
		data [109] = new Word ("コメント", "KOMENTO");
		data [110] = new Word ("最強", "SAIKYOU");

		data [111] = new Word ("サークル", "SA-KURU");
		data [112] = new Word ("ギリシャ", "GIRISHA");
		data [113] = new Word ("鉄道", "TETUDOU");
		data [114] = new Word ("中心", "TYUUSIN");
		data [115] = new Word ("東京", "TOUKYOU");
		data [116] = new Word ("夜通し", "YODOOSI");
		data [117] = new Word ("車両", "SHARYOU");

		data [118] = new Word ("全角", "ZENKAKU");
		data [119] = new Word ("クーデレ", "KU-DERE");
		data [120] = new Word ("運転士", "UNTENSI");
		data [121] = new Word ("半角", "HANKAKU");
		data [122] = new Word ("タレント", "TARENTO");
		data [123] = new Word ("三角", "SANKAKU");
		data [124] = new Word ("漫画家", "MANGAKA");

		data [125] = new Word ("海鳥", "UMIDORI");
		data [126] = new Word ("ファースト", "FA-SUTO");
		data [127] = new Word ("希望", "KIBOU");
		data [128] = new Word ("絶望", "ZETUBOU");
		data [129] = new Word ("増築", "ZOUTIKU");
		data [130] = new Word ("番組", "BANGUMI");
		data [131] = new Word ("証言", "SHOUGEN");

		data [132] = new Word ("残念", "ZANNNEN");
		data [133] = new Word ("可能性", "KANOUSEI");
		data [134] = new Word ("ファミレス", "FAMIRESU");
		data [135] = new Word ("なまもの", "NAMAMONO");
		data [136] = new Word ("ふともも", "HUTOMOMO");
		data [137] = new Word ("かみなり", "KAMINARI");

		data [138] = new Word ("ビジネス", "BIJINESU");
		data [139] = new Word ("年下", "TOSISITA");
		data [140] = new Word ("年上", "TOSIUE");
		data [141] = new Word ("マスコミ", "MASUKOMI");
		data [142] = new Word ("ランキング", "RANKINGU");
		data [143] = new Word ("エコロジー", "EKOROJI-");
		data [144] = new Word ("ウィンドウズ", "WINDOUZU");

		data [145] = new Word ("パラソル", "PARASORU");
		data [146] = new Word ("島国", "SIMAGUNI");
		data [147] = new Word ("パラレル", "PARARERU");
		data [148] = new Word ("ふりがな", "HURIGANA");
		data [149] = new Word ("やきもの", "YAKIMONO");

		data [150] = new Word ("衝突", "SHOUTOTU");
		data [151] = new Word ("マシンガン", "MASINGAN");
		data [152] = new Word ("愛してる", "AISITERU");
		data [153] = new Word ("大嫌い", "DAIKIRAI");
		data [154] = new Word ("無限大", "MUGENDAI");
		data [155] = new Word ("ふともも", "HUTOMOMO");

		data [156] = new Word ("分かち合い", "WAKATIAI");
		data [157] = new Word ("あるかな？", "ARUKANA?");

		data [158] = new Word ("スピーカー", "SUPI-KA-");
		data [159] = new Word ("約束", "YAKUSOKU");
		data [160] = new Word ("パスワード", "PASUWA-DO");

		data [161] = new Word ("リナックス", "RINAKKUSU");
		data [162] = new Word ("コンピュータ", "KONPYU-TA-");
		data [163] = new Word ("秋葉原", "AKIHABARA");
		data [164] = new Word ("高飛車", "TAKABISHA");

		data [165] = new Word ("ウォーキング", "WHO-KINGU");
		data [166] = new Word ("グローバル", "GURO-BARU");
		data [167] = new Word ("ローカル", "RO-KARU");

		data [168] = new Word ("ラズベリー", "RAZUBERI-");
		data [169] = new Word ("リファレンス", "RIFARENSU");
		data [170] = new Word ("チュートリアル", "TYU-TORIARU");

		data [171] = new Word ("ハンバーガー", "HANBA-GA-");
		data [172] = new Word ("リスタート", "RISUTA-TO");
		data [173] = new Word ("スタート", "SUTA-TO");

		data [174] = new Word ("半同棲", "HANDOUSEI");
		data [175] = new Word ("通い妻", "KAYOIDUMA");
		data [176] = new Word ("事実婚", "JIJITUKON");
		data [177] = new Word ("既成事実", "KISEIJIJITU");
		data [178] = new Word ("できちゃった婚", "DEKITYATTAKON");
		data [179] = new Word ("エンジェル婚", "ENJERUKON");
		data [180] = new Word ("ツンデレラ", "TUNDERERA");

		data [181] = new Word ("シンデレラ", "SINDERERA");
		data [182] = new Word ("技術的", "GIJUTUTEKI");
		data [183] = new Word ("ダイナマイト", "DAINAMAITO");
		data [184] = new Word ("あるあるネタ", "ARUARUNETA");
		data [185] = new Word ("ビーム兵器", "BI-MUHEIKI");
		data [186] = new Word ("ビーム平気", "BI-MUHEIKI");
		data [187] = new Word ("ダイヤモンド", "DAIYAMONDO");

		data [188] = new Word ("ポルトガル", "PORUTOGARU");
		data [189] = new Word ("パイナップル", "PAINAPPURU");
		data [190] = new Word ("マージソート", "MA-JISO-TO");
		data [191] = new Word ("アルファベット", "ARUFABETTO");
		data [192] = new Word ("カブトムシ", "KABUTOMUSI");
		data [193] = new Word ("シンデレラタイム", "SINDERERATAIMU");
		data [194] = new Word ("カブトムシ", "KABUTOMUSI");

		data [195] = new Word ("ないないネタ", "NAINAINETA");
		data [196] = new Word ("ふくらはぎ", "HUKURAHAGI");
		data [197] = new Word ("へそ", "HESO");
		data [198] = new Word ("せなか", "SENAKA");
		data [199] = new Word ("なまめかしい肢体", "NAMAMEKASIISITAI");
		data [200] = new Word ("スキャンダル", "SUKYANDARU");
		data [201] = new Word ("パパラッチ", "PAPARATTI");

		data [202] = new Word ("ロサンゼルス", "ROSANZERUSU");
		data [203] = new Word ("眼光ビーム", "GANKOUBI-MU");
		data [204] = new Word ("目からビーム", "MEKARABI-MU");
		data [205] = new Word ("シーソーゲーム", "SI-SO-GE-MU");
		data [206] = new Word ("バブルソート", "BABURUSO-TO");
		data [207] = new Word ("メモリリーク", "MEMORIRI-KU");
		data [208] = new Word ("バブルソート", "BABURUSO-TO");

		data [209] = new Word ("イチゴショート", "ITIGOSHO-TO");
		data [210] = new Word ("ガトーショコラ", "GATO-SHOKORA");
		data [211] = new Word ("青くない空", "AOKUNAISORA");
		data [212] = new Word ("ウォシュレット", "WHOSHURETTO");
		data [213] = new Word ("結婚しよう", "KEKKONSIYOU");
		data [214] = new Word ("なんてこったい", "NANTEKOTTAI");
		data [215] = new Word ("なんてけったいな", "NANTEKETTAINA");

		data [216] = new Word ("滅相もございません", "MESSOUMOGOZAIMASEN");
		data [217] = new Word ("再帰関数", "SAIKIKANSUU");
		data [218] = new Word ("どこまでもクレバーに", "DOKOMADEMOKUREBA-NI");
		data [219] = new Word ("四捨五入", "SISHAGONYUU");
		data [220] = new Word ("取捨選択", "SHUSHASENTAKU");
		data [221] = new Word ("小心者", "SHOUSINMONO");
		data [222] = new Word ("超一流", "TYOUITIRYUU");

		data [223] = new Word ("セクシーボイス", "SEKUSI-BOISU");
		data [224] = new Word ("ありえないよな？", "ARIENAIYONA?");
		data [225] = new Word ("なんかすいてた", "NANKASUITETA");
		data [226] = new Word ("検索エンジン", "KENSAKUENJIN");
		data [227] = new Word ("エンジニアリング", "ENJINIARINGU");
		data [228] = new Word ("リバースエンジニアリング", "RIBA-SUENJINIARINGU");
		data [229] = new Word ("物理計算", "BUTURIKEISAN");

		data [230] = new Word ("甘いささやき", "AMAISASAYAKI");
		data [231] = new Word ("集中力", "SHUUTYUURYOKU");
		data [232] = new Word ("報道番組", "HOUDOUBANGUMI");
		data [233] = new Word ("偏向報道", "HENKOUHOUDOU");
		data [234] = new Word ("純愛特急", "JUNNAITOKKYUU");
		data [235] = new Word ("切込隊長", "KIRIKOMITAITYOU");
		data [236] = new Word ("シリアルナンバー", "SIRIARUNANBA-");

		data [237] = new Word ("消える消しゴム", "KIERUKESIGOMU");
		data [238] = new Word ("お祭り騒ぎ", "OMATURISAWAGI");
		data [239] = new Word ("君のいない部屋", "KIMINOINAIHEYA");
		data [240] = new Word ("音速タイピング", "ONSOKUTAIPINGU");
		data [241] = new Word ("徹夜の作業", "TETUYANOSAGYOU");
		data [242] = new Word ("夜明けのコーヒー", "YOAKENOKO-HI-");
		data [243] = new Word ("まっこりぺっこり", "MAKKORIPEKKORI");

		data [244] = new Word ("一緒に逃げよう", "ISSHONINIGEYOU");
		data [245] = new Word ("それは仕様です", "SOREHASIYOUDESU");
		data [246] = new Word ("ポイントカードはお餅ですか？", "POINTOKA-DOHAOMOTIDESUKA?");
		data [247] = new Word ("ポイントカードはお持ちですか？", "POINTOKA-DOHAOMOTIDESUKA?");
		data [248] = new Word ("インフレスパイラル", "INHURESUPAIRARU");
		data [249] = new Word ("昨日の肉じゃが", "KINOUNONIKUJAGA");
		data [250] = new Word ("アヒャシューティング", "AHYASHU-THINGU");

		data [251] = new Word ("コーヒー中毒", "KO-HI-TYUUDOKU");
		data [252] = new Word ("俺の血はコーヒーでできている", "ORENOTIHAKO-HI-DEDEKITEIRU");
		data [253] = new Word ("雪崩のような愛", "NADARENOYOUNAAI");
		data [254] = new Word ("めぐり会い宇宙", "MEGURIAIUTYUU");
		data [255] = new Word ("まみむめもっちゃん", "MAMIMUMEMOTTYAN");
		data [256] = new Word ("どすこい喫茶ジュテーム", "DOSUKOIKISSAJUTE-MU");
		data [257] = new Word ("肉食系女子", "NIKUSHOKUKEIJOSI");

		data [258] = new Word ("希望的観測", "KIBOUTEKIKANSOKU");
		data [259] = new Word ("ゼロ距離射撃", "ZEROKYORISHAGEKI");
		data [260] = new Word ("ジャンクにしてあげる", "JANKUNISITEAGERU");
		data [261] = new Word ("高速乱打モード", "KOUSOKURANDAMO-DO");
		data [262] = new Word ("どぎまぎメモリアル", "DOGIMAGIMEMORIARU");
		data [263] = new Word ("あなたーお弁当よー！", "ANATA-OBENTOUYO-!");
		data [264] = new Word ("夜明けのフォーリンラブ", "YOAKENOFO-RINRABU");

		data [265] = new Word ("そんなの関係ある", "SONNNANOKANKEIARU");
		data [266] = new Word ("愛してると言ってくれ", "AISITERUTOITTEKURE");
		data [267] = new Word ("サタデーナイトフィーバー", "SATADE-NAITOFI-BA-");
		data [268] = new Word ("ディフェンシブくつした", "DHIFENSIBUKUTUSITA");
		data [269] = new Word ("恋愛ストリーミング", "RENNAISUTORI-MINGU");
		data [270] = new Word ("恋愛ストーリー", "RENNAISUTO-RI-");
		data [271] = new Word ("さいたまの降る夜に", "SAITAMANOHURUYORUNI");
		data [272] = new Word ("しりとり的戦略", "SIRITORITEKISENRYAKU");
		data [273] = new Word ("結果的には失敗", "KEKKATEKINIHASIPPAI");

		data [274] = new Word ("ブラックホールゴミ箱", "BURAKKUHO-RUGOMIBAKO");
		data [275] = new Word ("君の瞳に乾杯", "KIMINOHITOMINIKANPAI");
		data [276] = new Word ("攻撃的コーディング", "KOUGEKITEKIKO-DHINGU");
		data [277] = new Word ("弾幕なお姉さんが好き", "DANMAKUNAONEESANGASUKI");
		data [278] = new Word ("特殊音響閃光弾", "TOKUSHUONKYOUSENKOUDAN");

		data [279] = new Word ("全自動恋愛乾燥機", "ZENJIDOURENNAIKANSOUKI");
		data [280] = new Word ("ゲリラ的商品展開", "GERIRATEKISHOUHINTENKAI");
		data [281] = new Word ("メイドロボの完成まだー？", "MEIDOROBONOKANSEIMADA-?");
		data [282] = new Word ("メイドのお土産", "MEIDONOOMIYAGE");
		data [283] = new Word ("冥土の土産", "MEIDONOMIYAGE");
		data [284] = new Word ("わたし気になります！", "WATASIKININARIMASU!");

		data [285] = new Word ("データベース", "DE-TABE-SU");
		data [286] = new Word ("恋愛データベース", "RENNAIDE-TABE-SU");
		data [287] = new Word ("ゴリゴリ君", "GORIGORIKUN");
		data [288] = new Word ("ステルス戦闘機", "SUTERUSUSENTOUKI");
		data [289] = new Word ("社交性", "SHAKOUSEI");
		data [290] = new Word ("ポインティングデバイス", "POINTHINGUDEBAISU");
		data [291] = new Word ("部活", "BUKATU");

		data [292] = new Word ("金は時なり", "KANEHATOKINARI");
		data [293] = new Word ("時は金なり", "TOKIHAKANENARI");
		data [294] = new Word ("また君に会う日まで", "MATAKIMINIAUHIMADE");
		data [295] = new Word ("卒業", "SOTUGYOU");
		data [296] = new Word ("漫画家", "MANGAKA");

		data [297] = new Word ("ラブチョイス", "RABUTYOISU");
		data [298] = new Word ("ライジングサン", "RAIJINGUSAN");
		data [299] = new Word ("優しさの理由", "YASASISANORIYUU");
		data [300] = new Word ("照れくささの裏返し", "TEREKUSASANOURAGAESI");
		data [301] = new Word ("日の当たる窓辺で", "HINOATARUMADOBEDE");
		data [302] = new Word ("曖昧に頷く君", "AIMAINIUNADUKUKIMI");

		data [303] = new Word ("少し大げさ", "SUKOSIOOGESA");
		data [304] = new Word ("何かが変わりそうな気がしてる", "NANIKAGAKAWARISOUNAKIGASITERU");
		data [305] = new Word ("曇り空にのぞいた予感", "KUMORIZORANINOZOITAYOKAN");
		data [306] = new Word ("てふてふ", "TEHUTEHU");
		data [307] = new Word ("あの輝きの彼方へ", "ANOKAGAYAKINOKANATAHE");
		data [308] = new Word ("全てを過去にしよう", "SUBETEWOKAKONISIYOU");

		data [309] = new Word ("いま君はどこにいるの？", "IMAKIMIHADOKONIIRUNO?");
		data [310] = new Word ("あの空を見上げているの？", "ANOSORAWOMIAGETEIRUNO?");
		data [311] = new Word ("屈託の無い笑顔に惚れた", "KUTTAKUNONAIEGAONIHORETA");
		data [312] = new Word ("友だち以上の思いに対して", "TOMODATIIJOUNOOMOINITAISITE");
		data [313] = new Word ("友達未満恋人以上", "TOMODATIMIMANKOIBITOIJOU");
		data [314] = new Word ("異常気象", "IJOUKISHOU");
		data [315] = new Word ("恋愛予報", "RENAIYOHOU");

		data [316] = new Word ("刀の錆にしてくれる", "KATANANOSABINISITEKURERU");
		data [317] = new Word ("名前をつけて保存", "NAMAEWOTUKETEHOZON");
		data [318] = new Word ("上書き保存", "UWAGAKIHOZON");
		data [319] = new Word ("無口な女の子が好きです", "MUKUTINAONNNANOKOGASUKIDESU");
		data [320] = new Word ("恋愛クラッシュ", "RENNAIKURASSHU");
		data [321] = new Word ("破滅的な愛", "HAMETUTEKINAAI");
		data [322] = new Word ("揺るがぬ思い", "YURUGANUOMOI");

		data [323] = new Word ("恋愛接着剤", "RENNAISETTYAKUZAI");
		data [324] = new Word ("物理ドライブ", "BUTURIDORAIBU");
		data [325] = new Word ("愛とコーヒー", "AITOKO-HI-");
		data [326] = new Word ("ケーキ", "KE-KI");
		data [327] = new Word ("計器", "KEIKI");
		data [328] = new Word ("恋愛終身刑", "RENNAISHUUSINKEI");

		data [329] = new Word ("俺の味噌汁を作ってくれ", "ORENOMISOSIRUWOTUKUTTEKURE");
		data [330] = new Word ("私はパン派ですわ", "WATASIHAPANHADESUWA");
		data [331] = new Word ("闇をまとったキス", "YAMIWOMATOTTAKISU");
		data [332] = new Word ("キスの味は味噌汁でした", "KISUNOAJIHAMISOSIRUDESITA");
		data [333] = new Word ("データベース", "DE-TABE-SU");
		data [334] = new Word ("君のデータベースをドロップ", "KIMINODE-TABE-SUWODOROPPU");
		data [335] = new Word ("お米のとぎ汁", "OKOMENOTOGIJIRU");
		data [336] = new Word ("女子力", "JOSIRYOKU");
		data [337] = new Word ("男子力", "DANSIRYOKU");
		data [338] = new Word ("どやぁ", "DOYALA");
		data [339] = new Word ("あぁそれはね", "ALASOREHANE");



		data [340] = new Word ("君の瞳に乾杯", "KIMINOHITOMINIKANPAI");
		data [341] = new Word ("まどろみの約束", "MADOROMINOYAKUSOKU");
		data [342] = new Word ("芽生えてた温もり", "MEBAETETANUKUMORI");
		data [343] = new Word ("暖かくて戸惑う", "ATATAKAKUTETOMADOU");
		data [344] = new Word ("こんな気持ちを", "KONNNAKIMOTIWO");

		data [345] = new Word ("その視線に撃墜された", "SONOSISENNIGEKITUISARETA");
		data [346] = new Word ("明け方に消えていく想い", "AKEGATANIKIETEIKUOMOI");
		data [347] = new Word ("ねぇ見つけてね", "NELEMITUKETENE");
		data [348] = new Word ("幸せな夢で会おう", "SIAWASENAYUMEDEAOU");
		data [349] = new Word ("かき氷", "KAKIGOORI");
		data [350] = new Word ("どじっこ", "DOJIKKO");
		data [351] = new Word ("かわいい", "KAWAII");
		data [352] = new Word ("メールしてね", "ME-RUSITENE");
		data [353] = new Word ("君を見つけたよ", "KIMIWOMITUKETAYO");
		data [354] = new Word ("どこにいても君を見つけるよ", "DOKONIITEMOKIMIWOMITUKERUYO");
		data [355] = new Word ("ウーパールーパー", "U-PA-RU-PA-");
		data [356] = new Word ("開国してください", "KAIKOKUSITEKUDASAI");



		data [357] = new Word ("恋愛アレルギー", "RENNAIARERUGI-");
		data [358] = new Word ("ヒエラルヒーの崩壊", "HIERARUHI-NOHOUKAI");
		data [359] = new Word ("女は海", "ONNNAHAUMI");
		data [360] = new Word ("男は狼", "OTOKOHAOOKAMI");



	}
	/// <summary>
	/// ワードを取得する
	/// </summary>
	/// <returns>The word.</returns>
	public Word getWord ()
	{
		// Random.Range with int arguments excludes the upper bound, so any index from 0 to 360 can
		// come out.
		int randIndex = UnityEngine.Random.Range (0, data.Length);
		return data [randIndex];
	}

	public Word getWord (int level)
	{
		// data.Length / 3 is 120 with integer division, so the cap is 120 at level 0, 240 at level
		// 1 and 360 at level 2. From level 3 on, Min stops it at 361, the table length.
		int maxLimit = Mathf.Min (data.Length / 3 * (level + 1), data.Length);
		int randIndex = UnityEngine.Random.Range (0, maxLimit);
		return data [randIndex];
	}


	/// <summary>
	/// 文字数ソートを行う
	/// </summary>
	private void SortData ()
	{
		Array.Sort (data, (a, b) => a.typeWord.Length - b.typeWord.Length);
	}


}//////////////////////////end_WordData////////////////////////////////////////////////////////end_WordData////////////////

/// <summary>
/// ワードマネージャ
/// </summary>
public class WordMgr
{
	/// <summary>
	/// Words currently on screen. Positions in this list are what lockOnStrIndex and
	/// removeWordFrame use, and they shift down when an earlier frame is removed.
	/// </summary>
	public List<WordFrame> activeWordAry;
	/// <summary>
	/// Number of characters already typed into the locked word; outLockOn resets it to 0.
	/// </summary>
	public int nowInputCnt;
	/// <summary>
	/// Raised with (frame id, key was correct). Like the other callbacks it is invoked with no null
	/// check, so all four must be assigned before any input arrives.
	/// </summary>
	public Action<int,bool> onTypeUpdate;
	/// <summary>
	/// Raised with a frame's id when its word has been fully typed, just before that frame leaves
	/// the list.
	/// </summary>
	public Action<int> onCompleteTarget;
	/// <summary>
	/// Raised with the id of the word that has just become the lock.
	/// </summary>
	public Action<int> onLockonTarget;
		
	/// <summary>
	/// Raised with the locked word's id when cancelLockOn abandons it.
	/// </summary>
	public Action<int> onCancelLockon;
	/// <summary>
	/// Created in the constructor; setWordFrame draws every new word from it.
	/// </summary>
	public WordData wordData;

	/// <summary>
	/// Index into activeWordAry of the word being typed, or -1 when nothing is locked.
	/// </summary>
	public int lockOnStrIndex = -1;


	/// <summary>
	/// Supplies key checking and initials for each word; outLockOn calls its wordCancel whenever
	/// the lock is cleared.
	/// </summary>
	KeySetting keySetting = new KeySetting ();


	public WordMgr ()
	{
		wordData = new WordData ();
		activeWordAry = new List<WordFrame> ();
	}

	/// <summary>
	/// Only valid while lockOnStrIndex is 0 or more. With -1 the List indexer throws
	/// ArgumentOutOfRangeException.
	/// </summary>
	private int lockOnTargetID {
		get{ return activeWordAry [lockOnStrIndex].id; }		
	}

	/// <summary>
	/// Same precondition as lockOnTargetID: read it only while a word is locked.
	/// </summary>
	public WordFrame CurrentWord {
		get { return activeWordAry [lockOnStrIndex]; }
	}


	/// <summary>
	/// 文字が入力された
	/// </summary>
	/// <returns>The key.</returns>
	/// <param name="charCode">Char code.</param>
	public int inputKey (string charCode)
	{
		//もし何かロックオンしていたら
		if (lockOnStrIndex > -1) {

			//その文字があっているか
			if (checkKey (lockOnStrIndex, charCode, nowInputCnt, false)) {
				// Returns 1 whenever the key is accepted, whether or not it completed the word.
				return 1; //true
			} else{			
				// A wrong key while locked keeps the lock and reports false, so the listener can
				// apply its penalty. The -1 tells the caller the key was rejected.
				onTypeUpdate (lockOnTargetID, false); //カメラを揺らす　ペナルティ

				return -1;	
			}
		

		}else{
			
			// With no lock, words are tried in list order and the first one that accepts the key
			// becomes the lock. Returning 0 means no active word accepts it.
			for (int i = 0; i < activeWordAry.Count; i++) {

				// A frame whose originalWord is empty is treated as vacant and skipped, here and
				// in checkInitials.
				if (activeWordAry [i].originalWord == string.Empty) {
					continue;
				}

				// Passing onlyCheck true stops checkKey from raising onTypeUpdate for partial
				// progress. Here that update is raised after setLockOn has fired onLockonTarget,
				// so listeners see the lock before the progress.
				if (checkKey (i, charCode, 0, true)) {
					setLockOn (i);
					onTypeUpdate (lockOnTargetID, true);
					return 1;
				}
			}

			return 0;
		}
	}


	//inputKeyから呼ばれる
	private bool checkKey (int i, string charCode, int inputCnt, bool onlyCheck)
	{
		// Asks keySetting whether charCode is valid input for this word at position inputCnt. The
		// returned KeyObject carries the accepted flag, the spelling it matched and the new typed
		// count.
		string originalStr = activeWordAry [i].originalWord;
		KeyObject keyObject = keySetting.checkKey (charCode, originalStr, inputCnt, true);

		if (keyObject.flag) {
			//もし全文と入力数が一致していたら
			if (keyObject.word.Length == keyObject.cnt) { 
				onTypeUpdate (lockOnTargetID, true);
				onCompleteInput (i);
			} else {
				// On partial progress the lock and count are stored here even in search mode, so
				// the later setLockOn only repeats the index and fires onLockonTarget.
				lockOnStrIndex = i;
				nowInputCnt = keyObject.cnt;


				// originalWord is replaced with the spelling keySetting matched, and inputtingWord
				// becomes its untyped tail. For example, NEKO with a count of 2 leaves KO.
				activeWordAry [i].originalWord = keyObject.word;
				activeWordAry [i].inputtingWord = keyObject.word.Substring (nowInputCnt);

				if (!onlyCheck) {
					onTypeUpdate (lockOnTargetID, true);
				}
			}
			return true;
		} else
			return false;
	}


	public void removeWordFrame (int index)
	{
		// RemoveAt shifts every later frame down by one, so a stored index could point at the
		// wrong word. outLockOn therefore clears the lock whichever frame was removed.
		activeWordAry.RemoveAt (index);
		outLockOn ();
	}

	private void pushWordFrame (WordFrame wordFrame)
	{
		activeWordAry.Add (wordFrame);
	}

	//入力が成功したタイミングを処理する
	public void onCompleteInput (int index)
	{
		// The id is read before removal, because the frame at index is gone afterwards.
		onCompleteTarget (activeWordAry [index].id);
		removeWordFrame (index);
	}

	public WordFrame setWordFrame ()
	{
		// Up to 100 draws are tried (cnt 0 to 99), and a word is kept only if checkInitials finds
		// no clash with an active word.
		int cnt = 0;
		while (cnt++ < 100) {
			// Draws through the level-capped getWord, so the current DirectorMgr level limits how
			// far into the table words come from.
			Word word = wordData.getWord (DirectorMgr.Instance.Level);
            List<string> ini = keySetting.getInitials (word.typeWord);
			if (checkInitials (ini)) {
				// The frame is added to the active list before it is returned, so later draws are
				// checked against its initials.
				WordFrame wordFrame = new WordFrame (word.typeWord, word.japWord, ini);
				pushWordFrame (wordFrame);
				return wordFrame;
			}
		}

		// If all 100 draws clash, null is returned, so callers must check for it.
		UnityEngine.Debug.LogError ("Cannnot create wordFrame");

		return null;
	}

	//被り防止
	private bool checkInitials (List<string> addingInitials)
	{
		// Rejects the new word if any of its initials equals any initial of any non-vacant active
		// word; a single shared string is enough to return false. An empty list, or no active
		// words, always passes.
		for (int i = 0; i < addingInitials.Count; i++) {


			for (int j = 0; j < activeWordAry.Count; j++) {
				
				if (activeWordAry [j].originalWord == string.Empty) {
					continue;
				}

				List<string> wordInitials = activeWordAry [j].initials;
				for (int k = 0; k < wordInitials.Count; k++) {
					if (addingInitials [i] == wordInitials [k]) {
						return false;
					}
				}
			}
		}

		return true;
	}

	private int getVoidWordFrame ()
	{
		for (int i = 0; i < activeWordAry.Count; i++) {
			if (activeWordAry [i].originalWord == string.Empty) {
				return i;
			}
		}
		return -1;
	}

	private void setLockOn (int index)
	{
		// In the search path checkKey has already stored this index, so the part that matters here
		// is firing onLockonTarget with the frame id.
		lockOnStrIndex = index;
		onLockonTarget (lockOnTargetID);
	}

	private void outLockOn ()
	{
		// Resets the typed count, the lock index and keySetting together. removeWordFrame,
		// cancelLockOn and ClearAllWord all end here.
		nowInputCnt = 0;
		lockOnStrIndex = -1;
		keySetting.wordCancel ();
	}

	public void cancelLockOn ()
	{
		// Does nothing when no word is locked.
		if (lockOnStrIndex > -1) {
			// Restores the displayed remainder to the whole word. originalWord already holds the
			// spelling checkKey last stored, so that spelling is what reappears.
			activeWordAry [lockOnStrIndex].inputtingWord = activeWordAry [lockOnStrIndex].originalWord;
			// The cancel callback is raised before outLockOn, while lockOnTargetID can still read
			// the frame.
			onCancelLockon (lockOnTargetID);
			outLockOn ();
		}
	}

	public void ClearAllWord ()
	{
		// Drops all frames without raising onCompleteTarget or onCancelLockon.
		activeWordAry.Clear ();
		outLockOn ();
	}
}////////////////////////////////////

/// <summary>
/// ワード基礎
/// </summary>
public class Word
{
	//入力用のローマ字
	public string typeWord { private set; get; }

	//表示用の日本語
	public string japWord { private set; get; }

	/// <summary>
	/// Argument order is Japanese text first, then romaji to type, which is the reverse of the
	/// property order.
	/// </summary>
	public Word (string jap, string type)
	{
		typeWord = type;
		japWord = jap;
	}

}
