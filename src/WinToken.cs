/*
 * Grants one token per winning result. The click consumes ResultArray.TokenWin, so further clicks
 * add nothing.
 */
using UnityEngine;

public class WinToken : MonoBehaviour {

	void OnClick () {
		if (ResultArray.TokenWin == true) {
			//Add tokens
			++RunTimeData.Instance.Token;
			ResultArray.TokenWin = false;
		}
	}

}
