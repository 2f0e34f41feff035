/*
 * Shows a number as digit sprites. digitImages[0] is the ones place and each higher index is the
 * next higher place. Leading places with no digit are hidden unless zero display applies.
 */
using UnityEngine;
using UnityEngine.UI;

public class NumericToImageUGUI : MonoBehaviour 
{
	[SerializeField]
	Image[] digitImages;

	[SerializeField]
	bool ShowZeroDigits;

	[SerializeField]
	Sprite[] numberSprites;

	public void SetNumber(int num)
	{
		// Clamps to what the digits can hold, so three images cap at 999 and negatives become 0.
		num=Mathf.Clamp(num,0,(int)Mathf.Pow(10,digitImages.Length)-1);
		string numStr=num.ToString();

		for(int i=0;i<digitImages.Length;i++)
		{
			string digitStr=string.Empty;
			//桁がある時
			if(numStr.Length-1-i >=0)
			{
				digitStr=numStr.Substring(numStr.Length-1-i,1);
			}
			
			Set1Digit(digitImages[i],digitStr,ShowZeroDigits);
		}
	}

	public void SetNumber(float num,int showDecimalNum)
	{
		// Scales to a fixed-decimal integer by truncation, so 3.456 with 2 decimals gives 345.
		int expanded=(int)(num*Mathf.Pow(10,showDecimalNum));
		expanded=Mathf.Clamp(expanded,0,(int)Mathf.Pow(10,digitImages.Length)-1);
		string numStr=expanded.ToString();
		
		for(int i=0;i<digitImages.Length;i++)
		{
			string digitStr=string.Empty;
			//桁がある時
			if(numStr.Length-1-i >=0)
			{
				digitStr=numStr.Substring(numStr.Length-1-i,1);
			}
			
			bool showZero=false;
			// Below 1, the places up to showDecimalNum show zeros; for example, 0.5 with 2
			// decimals gives 50, displayed as 050.
			if( num<1f && i<=showDecimalNum)
			{
				showZero=true;
			}
			Set1Digit(digitImages[i],digitStr,ShowZeroDigits || showZero);
		}
	}

	void Set1Digit(Image digit1Image,string digitStr,bool showZero)
	{
		int digitNum=0;
		if(digitStr!=string.Empty)
		{
			digitNum=int.Parse(digitStr);
		}
		
		if(digitStr!=string.Empty){
			digit1Image.gameObject.SetActive(true);
			digit1Image.sprite=numberSprites[digitNum];
		}
		else
		{
			if(!showZero)
			{
				digit1Image.gameObject.SetActive(false);
			}
			else{
				digit1Image.gameObject.SetActive(true);
				digit1Image.sprite=numberSprites[0];
			}
		}
	}
}
