/*
 * Scrolls the snow texture and sways the object sideways. Update sets the offset, then XMOV eases
 * toward startPos.x + 15 or back to startPos.x depending on i, which the self-restarting Switchin
 * coroutine flips every two seconds.
 */
using UnityEngine;
using System.Collections;

public class Snowing : MonoBehaviour
{

	public float scrollSpeed;
	Vector2 savedOffset;
    Vector2 startPos = Vector2.zero;
	float xmove = 0;
	// Use this for initialization
	void Start ()
	{
		startPos = transform.localPosition;
		GetComponent<Renderer>().sharedMaterial.GetTextureOffset("_MainTex");
		StartCoroutine(Switchin());
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Repeat wraps to 0..1: scrollSpeed 0.2 at 7 s gives y 0.4 and x Repeat(-0.35) = 0.65.
		float y = Mathf.Repeat(Time.time * scrollSpeed, 1f);
		float x = Mathf.Repeat(Time.time * -scrollSpeed / 4, 1f);
		Vector2 offset = new Vector2(x, y);

		// Shared material, so every renderer using it scrolls too.
		GetComponent<Renderer>().sharedMaterial.SetTextureOffset("_MainTex",offset);
		XMOV();
	}

	void XMOV(){
		switch(i){
			case 0: transform.localPosition = Vector2.Lerp(transform.localPosition,
                new Vector2(startPos.x + 15, transform.localPosition.y), 0.5f * Time.deltaTime);
		

			break;
			case 1:
			transform.localPosition = Vector2.Lerp(transform.localPosition,
                new Vector2(startPos.x, transform.localPosition.y), 0.5f * Time.deltaTime);

			
			
			
			break;
		}
	}
	int i;

	IEnumerator Switchin() {
               
                yield return new WaitForSeconds(2);
				i = 1;
				yield return new WaitForSeconds(2);
				i = 0;
				StartCoroutine(Switchin());
      }
	
}
