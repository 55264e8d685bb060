using UnityEngine;

namespace AvoEx {
	public class ScriptSample : MonoBehaviour {

		// Use this for initialization
		void Start () {
			// A fixed string is encrypted and decrypted again, and the result is discarded.
			AesEncryptor.DecryptString( AesEncryptor.Encrypt("I love you... "));
		}
		
		// Update is called once per frame
		void Update () {
			
		}
	}
}
