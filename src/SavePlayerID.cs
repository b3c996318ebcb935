/*
 * Holds the racer key of a result row; ResultArray adds one to each row it fills.
 */
using UnityEngine;

public class SavePlayerID : MonoBehaviour {

	public int PlayerID {set; get;}
}
