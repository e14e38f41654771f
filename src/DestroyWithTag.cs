using UnityEngine;

public class DestroyWithTag : MonoBehaviour {
	public string tagi;
	public Transform itemit;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// The object destroyed is itemit, not the collider that entered.
	/// </summary>
	void OnTriggerEnter2D (Collider2D col){
		if(col.gameObject.tag == tagi){
			Destroy(itemit.gameObject);
		}
	}
}
