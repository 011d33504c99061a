using System;
using ConfigurationLibrary;

//	저장값 복호화 도우미 (PlayerInfo, AreaInfo, StageInfo 가 사용)
public static class CryptoStringDecrypt {
	//	암호화된 값을 복호화. 복호화가 안되는 값(변조된 값)은 "error"
	public static string GetString(string val) {
		if (val == null) {
			return "error";
		}
		try {
			return CryptoString.Decrypt(val);
		} catch (Exception) {
			return "error";
		}
	}

	//	복호화된 문자열을 정수로. 숫자가 아니면 0
	public static int GetInt(string val) {
		int result;
		if (int.TryParse(val, out result)) {
			return result;
		}
		return 0;
	}
}
