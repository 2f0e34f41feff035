/*
 * Checks romaji typing one key at a time. checkKey compares a typed key with the expected letter
 * of a word. When the key is a different valid romanization of the same kana, it accepts the key
 * and returns a rewritten word and the advanced cursor. The public int fields remember which
 * spelling the player last used for each kana group. transWord rebuilds a whole word from those
 * choices, so later syllables in it follow the same spelling. getInitials lists the keys that can
 * start a word. The only state kept between calls is those fields and nFlag, so choices made on
 * one word carry over to later words checked by the same instance.
 */
using UnityEngine;
using System.Collections.Generic;

public class KeySetting{

	/// <summary>
	/// Spelling choices, each an index that transWord reads: ka 0=K 1=C; sha 0=SH 1=SY; tya 0=TY
	/// 1=CH 2=CY; ja 1=ZY 0=J; tu 1=TSU 0=TU; ti 1=CHI 0=TI; si 0=SI 1=SHI 2=CI; n 1=NN 0=single N;
	/// hu 0=H 1=F; ji 0=JI 1=ZI; se 0=SE 1=CE; la 0=L 1=X. checkKey sets them from the key actually
	/// typed.
	/// </summary>
	public int ka;		//か
	public int sha;		//しゃ
	public int tya;		//ちゃ
	public int ja;		//じゃ
	public int tu;		//つ
	public int ti;		//ち
	public int si;		//し
	public int n;		//ん
	public int hu;		//ふ
	public int ji;		//じ
	public int se;		//せ
	public int la;		//ら

	/// <summary>
	/// Set only when checkKey accepts an extra N for ん by inserting one. While it is set, a further
	/// N is not matched and both ん shortcuts are closed. wordCancel clears it, and every other
	/// accepting path leaves it false.
	/// </summary>
	private bool nFlag;

	public KeySetting(){

	}

	/// <summary>
	/// Clears the ん state so the next word does not inherit a blocked N.
	/// </summary>
	public void wordCancel(){
		nFlag = false;
	}

	//入力文字の確認
	public KeyObject checkKey(string charCode,string word,int inputCnt, bool checkNN){
		// Returns a KeyObject for position inputCnt. flag says whether charCode is accepted, word
		// is the target to use from now on, and cnt is inputCnt+1 on success or unchanged on
		// failure. inputCnt must be a valid index into word.
		string charStr = charCode.ToUpper();
		string tmpWord = word.Substring(inputCnt,1).ToUpper();

		// A direct match is accepted at once, except for an N typed right after an inserted extra
		// N. No rule below accepts N in that state, so that key is rejected.
		if (charStr == tmpWord) {
			if(nFlag && charStr == "N"){
			}else{
				nFlag = false;
				return new KeyObject(true, word, inputCnt + 1);
			}
		}
		// From here on the word is upper-cased, so every result below, including a rejection,
		// returns it in capitals.
		word = word.ToUpper ();
		//正解
		bool isCorrect = false;
		//一つ前の文字
		string str_b = inputCnt - 1 >= 0 ? word.Substring (inputCnt - 1, 1) : string.Empty;
		//一つ後の文字
		string str_a = inputCnt + 1 < word.Length ? word.Substring (inputCnt + 1, 1) : string.Empty;
		//二つ後の文字
		string str_aa = inputCnt + 2 < word.Length ? word.Substring (inputCnt + 2, 1) : string.Empty;
		//三つ後の文字
		string str_aaa = inputCnt + 3 < word.Length ? word.Substring (inputCnt + 3, 1) : string.Empty;

		// か行一音処理
		if(charStr == "C" && tmpWord == "K"){
			// Example: with word KAKU at 0, typing c sets ka=1. transWord then returns CACU with
			// cnt 1, which also changes the later KU.
			if(str_a == "A" || str_a == "U" || str_a == "O"){
				ka = 1;
				isCorrect = true;
			}
		}

		if(charStr == "K" && tmpWord == "C"){
			if(str_a == "A" || str_a == "U" || str_a == "O"){
				ka = 0;
				isCorrect = true;
			}
		}

		// さ行二音処理
		if(charStr == "Y" && tmpWord == "H" && str_b == "S"){
			// S has already been typed. Swapping H and Y in SHA/SYA records the choice for every
			// SH/SY before A, U or O.
			if(str_a == "A" || str_a == "U" || str_a == "O"){
				sha = 1;
				isCorrect = true;
			}
		}

		if(charStr == "H" && tmpWord == "Y" && str_b == "S"){
			if(str_a == "A" || str_a == "U" || str_a == "O"){
				sha = 0;
				isCorrect = true;
			}
		}

		// た行三音処理
		if(charStr == "C" && tmpWord == "T" && str_a == "Y"){
			// Typing C at the T of TYA picks CH, so transWord turns it into CHA.
			if(str_aa == "A" || str_aa == "U" || str_aa == "O"){
				tya = 1;
				isCorrect = true;
			}
		}

		if(charStr == "T" && tmpWord == "C"){
			if(str_a == "H" || str_a == "Y"){
				if(str_aa == "A" || str_aa == "U" || str_aa == "O"){
					tya = 0;
					isCorrect = true;
				}
			}
		}

		// After C, typing H where Y is expected picks CH, and typing Y where H is expected picks
		// CY.
		if(charStr == "H" && tmpWord == "Y" && str_b == "C"){
			if(str_a == "A" || str_a == "U" || str_a == "O"){
				tya = 1;
				isCorrect = true;
			}
		}

		if(charStr == "Y" && tmpWord == "H" && str_b == "C"){
			if(str_a == "A" || str_a == "U" || str_a == "O"){
				tya = 2;
				isCorrect = true;
			}
		}

		// ふ音処理
		if(charStr == "F" && tmpWord == "H" && str_a == "U"){
			hu = 1;
			isCorrect = true;
		}

		if(charStr == "H" && tmpWord == "F" && str_a == "U"){
			hu = 0;
			isCorrect = true;
		}

		// じ音処理
		if(charStr == "Z" && tmpWord == "J" && str_a == "I"){
			ji = 1;
			isCorrect = true;
		}

		if(charStr == "J" && tmpWord == "Z" && str_a == "I"){
			ji = 0;
			isCorrect = true;
		}

		if(charStr == "C" && tmpWord == "S" && str_a == "E"){
			se = 1;
			isCorrect = true;
		}

		if(charStr == "S" && tmpWord == "C" && str_a == "E"){
			se = 0;
			isCorrect = true;
		}

		// じゃ行音処理
		if(charStr == "Z" && tmpWord == "J"){
			// Spellings that change the length bypass transWord and edit only this spot. Here Y is
			// inserted after the cursor: JA at 0 becomes JYA, and cnt 1 expects Y.
			if(str_a == "A" || str_a == "U" || str_a == "O"){
				ja = 1;
				nFlag = false;
				return new KeyObject(true, insert(word,"Y",inputCnt + 1), inputCnt + 1);
			}
		}

		// ZYA at 0 loses its Z and becomes YA, so cnt 1 points at A.
		if(charStr == "J" && tmpWord == "Z" && str_a == "Y"){
			if(str_aa == "A" || str_aa == "U" || str_aa == "O"){
				ja = 0;
				nFlag = false;
				return new KeyObject(true, removeChar(word,inputCnt), inputCnt + 1);
			}
		}

		// TU at 1 becomes TSU, so cnt 2 now expects U.
		if(charStr == "S" && str_b == "T" && tmpWord == "U"){
			tu = 1;
			nFlag = false;
			return new KeyObject(true, insert(word,"S",inputCnt), inputCnt + 1);
		}

		// TSU at 1 becomes TU, and cnt 2 reaches the end of the word.
		if(charStr == "U" && tmpWord == "S" && str_b == "T"){
			tu = 0;
			nFlag = false;
			return new KeyObject(true, removeChar(word,inputCnt), inputCnt + 1);
		}

		// CHI at 0 becomes HI, so cnt 1 points at I.
		if(charStr == "T" && tmpWord == "C" && str_a == "H" && str_aa == "I"){
			ti = 0;
			nFlag = false;
			return new KeyObject(true, removeChar(word,inputCnt), inputCnt + 1);
		}

		// TI at 0 becomes THI, so cnt 1 expects H.
		if(charStr == "C" && tmpWord == "T" && str_a == "I"){
			ti = 1;		
			nFlag = false;
			return new KeyObject(true, insert(word,"H",inputCnt + 1), inputCnt + 1);
		}


		// C is expected but S is typed. transWord then spells every CI as SI.
		if(charStr == "S" && tmpWord == "C" && str_a == "I"){
			si = 0;
			isCorrect = true;
		}

		// SI at 1 becomes SHI, so cnt 2 expects I.
		if(charStr == "H" && str_b == "S" && tmpWord == "I"){
			si = 1;	
			nFlag = false;
			return new KeyObject(true, insert(word,"H",inputCnt), inputCnt + 1);
		}

		// SHI at 1 becomes SI, and cnt 2 reaches the end of the word.
		if(charStr == "I" && str_b == "S" && tmpWord == "H"){
			si = 0;
			nFlag = false;
			return new KeyObject(true, removeChar(word,inputCnt), inputCnt + 1);
		}

		// For SI the letters only swap, so it goes through transWord as CI. For SHI the S is
		// removed, giving HI, and cnt points at I.
		if(charStr == "C"){
			if(tmpWord == "S" && str_a == "I"){
				si = 2;
				isCorrect = true;
			}else if(tmpWord == "S" && str_a == "H" && str_aa == "I"){
				si = 2;
				nFlag = false;
				return new KeyObject(true, removeChar(word,inputCnt), inputCnt + 1);
			}
		}

		//小文字処理
		if(charStr == "L" && tmpWord == "X"){
			// Small kana: typing L or X before a vowel records which of the two prefixes to use.
			if(str_a == "A" || str_a == "I" || str_a == "U" || str_a == "E" || str_a == "O"){
				la = 0;
				isCorrect = true;
			}
		}

		if(charStr == "X" && tmpWord == "L"){
			if(str_a == "A" || str_a == "I" || str_a == "U" || str_a == "E" || str_a == "O"){
				la = 1;
				isCorrect = true;
			}
		}

		// Lets a single N stand for ん where the word expects NN. Example: word KANNTA at 3, typing
		// t. The key fits the T at 4, so the second N is removed to give KANTA, and cnt 4 now
		// expects A.
		if (checkNN) {
			//こ場合
			if (!nFlag && str_b == "N" && tmpWord == "N" && str_a != string.Empty) {
				// The typed key must fit the letter after the second N. This is judged by a
				// recursive checkKey with checkNN false, or by a plain comparison.
				if (checkKey (charCode, word, inputCnt + 1, false).flag || charStr == str_a) {
					// The pair is kept when a vowel follows, when Y plus A, U or O follows, or
					// when the next letter is N not followed by a vowel.
					if (str_a != "A" && str_a != "I" && str_a != "U" && str_a != "E" && str_a != "O") {
						if (!(str_aa == "N" && (str_aaa != "A" && str_aaa != "I" && str_aaa != "U" && str_aaa != "E" && str_aaa != "O"))) {
							if (!(str_a == "Y" && (str_aa == "A" || str_aa == "U" || str_aa == "O"))) {
								n = 0;
								return new KeyObject (true, removeChar (word, inputCnt), inputCnt + 1);
							}
						}
					}
				}
			}
		}

		//ん　処理
		if (!nFlag && charStr == "N"  && str_b == "N" && tmpWord != "A" && tmpWord != "I" && tmpWord != "U" && tmpWord != "E" && tmpWord != "O" && tmpWord != "Y") {
			n = 1;
			nFlag = true;
			return new KeyObject (true, insert (word, "N", inputCnt), inputCnt + 1);
		}

		// Every isCorrect rule swaps letters one for one. That is why transWord runs with reSize
		// false: indexes are kept and inputCnt+1 still points at the next letter.
		if (isCorrect) {
			nFlag = false;
			return new KeyObject(true, transWord(word, false), inputCnt + 1);
		}

		// On rejection, any preference field written above stays changed.
		return new KeyObject(false, word, inputCnt);
	}	




	//文字列の再設定
	public string transWord(string word,bool reSize){
		// Scans the word left to right. At each recognised syllable it writes the spelling chosen
		// by the fields and skips the letters it used. With reSize false, only the rules that keep
		// the length apply. With true, JA/ZYA, TU/TSU, TI/CHI, SI/SHI and the ん rules apply as
		// well.
		string resword = string.Empty;
		word = word.ToUpper ();

		for(int i = 0; i < word.Length; i++){
			//現在の文字
			string str_w = word.Substring(i,1);
			//一つ前の文字
			string str_b = i - 1 >= 0 ? word.Substring (i - 1, 1) : string.Empty;
			//一つ後の文字
			string str_a = i + 1 < word.Length ? word.Substring (i + 1, 1) : string.Empty;
			//二つ後の文字
			string str_aa = i + 2 < word.Length ? word.Substring (i + 2, 1) : string.Empty;
			//三つ後の文字
			string str_aaa = i + 3 < word.Length ? word.Substring (i + 3, 1) : string.Empty;

			// か行一音処理
			if(str_w == "K" || str_w == "C"){
				// Rules run in order and the first match wins. So a C before A, U or O is taken
				// here and never reaches the CH/CY rule.
				if(str_a == "A" || str_a == "U" || str_a == "O"){
					if(ka == 0){
						resword = resword+"K"+str_a;
					}else{
						resword = resword+"C"+str_a;
					}
					i++;
					continue;
				}
			}

			// さ行二音処理
			if(str_w == "S"){
				if(str_a == "H" || str_a == "Y"){
					if(str_aa == "A" || str_aa == "U" || str_aa == "O"){
						if(sha == 0){
							resword = resword+"SH"+str_aa;
						}else{
							resword = resword+"SY"+str_aa;
						}
						i += 2;
						continue;
					}
				}
			}

			// た行三音処理
			if((str_w == "T" && str_a == "Y" ) || (str_w == "C" && (str_a == "H" || str_a == "Y"))){
				// Covers TY, CH and CY before A, U or O, and writes them all from one choice.
				if(str_aa == "A" || str_aa == "U" || str_aa == "O"){
					if(tya == 0){
						resword = resword+"TY"+str_aa;
					}else if(tya == 1){
						resword = resword+"CH"+str_aa;
					}else{
						resword = resword+"CY"+str_aa;
					}
					i += 2;
					continue;
				}
			}

			// じゃ行音処理
			if(str_w == "J" && reSize == true && ja == 1){
				// With reSize, J before A, U or O is written as ZY when ja is 1.
				if(str_a == "A" || str_a == "U" || str_a == "O"){
					resword = resword+"ZY"+str_a;
					i++;
					continue;
				}
			}

			if(str_w == "Z" && str_a == "Y" && reSize == true && ja == 0){
				if(str_aa == "A" || str_aa == "U" || str_aa == "O"){
					resword = resword+"J"+str_aa;
					i += 2;
					continue;
				}
			}

			//つ　処理
			if(str_w == "T" && str_a == "U" && reSize == true && tu == 1){
				// The TU/TSU and TI/CHI swaps change the length, so they run only with reSize.
				resword+="TSU";
				i++;
			}else if(str_w == "T" && reSize == true && tu == 0 && str_a == "S" && str_aa == "U"){
				resword+="TU";
				i++;
				i++;
			//ち　処理
			}else if(str_w == "T" && str_a == "I" && reSize == true && ti == 1){
				resword+="CHI";
				i++;
			}else if(str_w == "C" && str_a == "H" && str_aa == "I" && reSize == true && ti == 0){
				resword+="TI";
				i++;
				i++;
			//し　処理
			}else if(str_w == "S" && str_a == "I"){
				// SHI is written only with reSize, so without it si==1 falls back to SI.
				if(si == 1 && reSize){
					resword+="SHI";
				}else if(si == 2){
					resword+="CI";
				}else{
					resword+="SI";
				}
				i++;
			}else if(str_w == "S" && str_a == "H" && str_aa == "I" && reSize == true){
				if(si == 0){
					resword+="SI";
				}else if(si == 2){
					resword+="CI";
				}else{
					resword+="SHI";
				}
				i++;
				i++;
			}else if(str_w == "C" && str_a == "I"){
				// C before I, as written in the word, is resolved from si as well.
				if(si == 0){
					resword+="SI";
				}else if(si == 1 && reSize){
					resword+="SHI";
				}else{
					resword+="CI";
				}
				i++;
			}else{

				//じ　処理
				if(str_w == "J" || str_w == "Z"){
					if(str_a == "I"){
						if(ji == 0){
							resword+="JI";
						}else{
							resword+="ZI";
						}
						i++;
						continue;
					}
				}

				//ふ　処理
				if(str_w =="H" || str_w == "F"){
					if(str_a == "U"){
						if(hu == 0){
							resword = resword+"H"+str_a;
						}else{
							resword = resword+"F"+str_a;
						}
						i++;
						continue;
					}
				}

				//せ　処理
				if(str_w =="S" || str_w == "C"){
					if(str_a == "E"){
						if(se == 0){
							resword+="SE";
						}else{
							resword+="CE";
						}
					i++;
					continue;
					}
				}

				//小文字の場合
				if (str_w == "X" && la == 0) {
					if (str_a == "A" || str_a == "I" || str_a == "U" || str_a == "E" || str_a == "O") {
						resword = resword + "L" + str_a;
						i++;
						continue;
					}
				}

				if (str_w == "L" && la == 1) {
					if (str_a == "A" || str_a == "I" || str_a == "U" || str_a == "E" || str_a == "O") {
						resword = resword + "X" + str_a;
						i++;
						continue;
					}
				}

				//ん　処理
				if(str_w == "N" && n == 1 && reSize == true){
					// n==1: an N is written doubled unless a vowel or Y plus A, U or O follows.
					// Example: KANTA gives K, A, then NN from the final else, then T, A, so
					// KANNTA. A word-final N stays single.
					if(str_a == "A" || str_a == "I" || str_a == "U" || str_a == "E" || str_a == "O"){
						resword = resword+"N"+str_a;
						i++;
					}else{
						if(str_a == "Y"){
							if(str_aa == "A" || str_aa == "U" || str_aa == "O"){
								resword = resword+"NY"+str_aa;
								i += 2;
								continue;
							}
						}
					
						if(str_a == "N"){
							if(str_aa == "A" || str_aa == "I" || str_aa == "U" || str_aa == "E" || str_aa == "O"){
								resword = resword+"NN"+str_aa;
								i += 2;
								continue;
							}
						}

						if(str_a == "N" && str_aa == "N"){
							if(str_aaa == "A" || str_aaa == "I" || str_aaa == "U" || str_aaa == "E" || str_aaa == "O"){
								resword = resword+"NNN"+str_aaa;
								i += 3;
								continue;
							}
						}

						if(str_a == "N" || str_a == string.Empty){
							if(str_aa == string.Empty){
								if(str_a == "N"){
									resword+="NN";
									i += 2;
								}else if(str_a == string.Empty){
									resword+="N";
									i++;
								}
								continue;
							}
						}

						if(str_a == "N"){
							resword = resword+"NN"+str_aa;
							i += 2;
						}else{
							resword+="NN";
						}
					}
				}else if(str_w == "N" && str_b == "N" && n == 0 && reSize == true){
					// n==0: the second N of a pair is dropped unless it is needed before a vowel
					// or before Y plus A, U or O. Example: in KANNTA the first N is copied, and
					// the second, before T, writes nothing, which gives KANTA.
					if(str_a == "N" && str_aa == "N"){
						resword+="N";
						i++;
					}else{
						if(str_a == "N"){
							if(str_aa == "Y"){
								if(str_aaa == "A" || str_aaa == "U" || str_aaa == "O"){
									resword = resword+"NNY"+str_aaa;
									i += 3;
									continue;
								}
							}
						}

						if(str_a == "A" || str_a == "I" || str_a == "U" || str_a == "E" || str_a == "O"){
							resword = resword+"N"+str_a;
							i++;
						}else if(str_a == "N"){
							if(str_aa == "A" || str_aa == "I" || str_aa == "U" || str_aa == "E" || str_aa == "O"){
								resword = resword+"NN"+str_aa;
								i += 2;
							}else{
								continue;
							}
						}
					} // end if
				}else{
					// A letter that no rule matches is copied unchanged.
					resword+=str_w;
				}
			}
		}
		return resword;
	}

	/// <summary>
	/// Returns the keys that may begin the word. When the first syllable has two accepted
	/// spellings, it returns both letters (K/C, T/C, J/Z, S/C, H/F, X/L); otherwise it returns the
	/// first letter alone. Letters are compared in upper case, and an empty word throws at the
	/// first Substring.
	/// </summary>
	public List<string> getInitials(string word){
		List<string> listResult = new List<string> ();
		string str_a = word.Substring (0, 1);
		string str_aa = 1 < word.Length ? word.Substring (1, 1) : string.Empty;
		string str_aaa = 2 < word.Length ? word.Substring (2, 1) : string.Empty;

		if ((str_a == "K" || str_a == "C") && (str_aa == "A" || str_aa == "U" || str_aa == "O")) {
			listResult.Add ("K");
			listResult.Add ("C");
		} else if ((str_a == "T" && str_aa == "Y" && (str_aaa == "A" || str_aaa == "U" || str_aaa == "O")) ||
				   (str_a == "C" && (str_aa == "H" || str_aa == "Y") && (str_aaa == "A" || str_aaa == "U" || str_aaa == "O"))) {
			listResult.Add ("T");
			listResult.Add ("C");
		} else if ((str_a == "J" && (str_aa == "A" || str_aa == "U" || str_aa == "O")) ||
				   (str_a == "Z" && str_aa == "Y" && (str_aaa == "A" || str_aaa == "U" || str_aaa == "O"))) {
			listResult.Add ("J");
			listResult.Add ("Z");
		} else if (((str_a == "T" && str_aa == "I")) ||
				   (str_a == "C" && str_aa == "H" && str_aaa == "I")) {
			listResult.Add ("T");
			listResult.Add ("C");
		} else if (((str_a == "S" && str_aa == "I")) ||
				   (str_a == "S" && str_aa == "H" && str_aaa == "I")||
				   (str_a == "C" && str_aa == "I")) {
			listResult.Add ("S");
			listResult.Add ("C");
		} else if ((str_a == "H" || str_a == "F") && str_aa == "U") {
			listResult.Add ("H");
			listResult.Add ("F");
		} else if ((str_a == "J" || str_a == "Z") && str_aa == "I") {
			listResult.Add ("J");
			listResult.Add ("Z");
		} else if ((str_a == "S" || str_a == "C") && str_aa == "E") {
			listResult.Add ("S");
			listResult.Add ("C");
		} else if ((str_a == "X" || str_a == "L") && (str_aa == "A" || str_aa == "I" || str_aa == "U" || str_aa == "E" || str_aa == "O")) {
			listResult.Add("X");
			listResult.Add("L");
		} else {
			listResult.Add (str_a);
		}
			
		return listResult;
	}

	//間にいれる
	private string insert(string word,string insertStr,int index){
		// index may run from 0 to word.Length, where Length appends at the end.
		return word.Substring(0,index)+insertStr+word.Substring(index);
	}

	//文字削除
	private string removeChar(string word,int index){
		// index must be below word.Length.
		return word.Substring(0,index)+word.Substring(index+1);
	}
}

/// <summary>
/// Result of checkKey: whether the key was accepted, the word to use from now on, and the cursor
/// after this key.
/// </summary>
public class KeyObject{
	public bool flag;
	public string word;
	public int cnt;

	public KeyObject(bool flag, string word, int cnt){
		this.flag = flag;
		this.word = word;
		this.cnt = cnt;
	}
}
