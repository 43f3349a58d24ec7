/*
 * Holds tutorial message text as static string arrays, paired by stage number 0 through 8 with a
 * JP array and an En array for each stage. Every pair has three entries, so an index that is valid
 * in one array of a pair is also valid in the other.
 */
using UnityEngine;
/// <summary>
/// Derives from MonoBehaviour but declares only static fields, so the text is read through the
/// class name without any instance of the component.
/// </summary>
public class TyotorealData : MonoBehaviour {
	//開始の文章を入れる用

	public static string[] TyutorealText0JP = {

		"aaaa",
		"bbb",
		"cccc"
	};
	/// <summary>
	/// Keeps three entries like its JP pair; the trailing comma adds no element, so the lengths
	/// still match.
	/// </summary>
	public static string[] TyutorealText0En = {
		" ",
		" ",
		" ",
			};

	//JumpGoodの文章を入れる用
	public static string[] TyutorealText1JP = {
		
		
		"aaaa",
		"bbb",
		"cccc"
	};
	public static string[] TyutorealText1En = {
		" ",
		" ",
		" ",

	};

	//JumpNormalの文章を入れる用
	public static string[] TyutorealText2JP = {

		"aaaa",
		"bbb",
		"cccc"
	};
	public static string[] TyutorealText2En = {
		" ",
		" ",
		" ",
	};

	//JumpBaadの文章を入れる用
	public static string[] TyutorealText3JP = {


		"aaaa",
	
		"bbb",
		"cccc"
	};
	public static string[] TyutorealText3En = {
		" ",
		" ",
		" ",
		
				};

	//Speedが<両方>上がり始めた時
	public static string[] TyutorealText4JP = {


		"ddd",
		"ffff",
		"gggg"
	};
	public static string[] TyutorealText4En = {
		" ",
		" ",
		" ",
				};

	//細い線が見えた時とスピードが<両方>80%を超えた時
	public static string[] TyutorealText5JP = {


		"ggg",
		"hhhhh",
		"yyyyy"
	};
	public static string[] TyutorealText5En = {
		" ",
		" ",
		" ",
				};

	//Spreadが広がり始めたら
	public static string[] TyutorealText6JP = {

	

		"yyyy",
		"iiiii",
		"ppppp"
	};
	public static string[] TyutorealText6En = {
		" ",
		" ",
		" ",
				};

	//Spreadが70%を超えたら
	public static string[] TyutorealText7JP = {

	

		"qqqq",
		"uuuuu",
		"zzzzz"
	};
	public static string[] TyutorealText7En = {
		" ",
		" ",
		" ",
				};

	//Spread4 Speed3の Speedが停滞し始めたら
	public static string[] TyutorealText8JP = {

	

		"qqqq",
		"uuuuu",
		"zzzzz"
	};
	public static string[] TyutorealText8En = {

		" ",
		" ",
		" ",
				};


}
