/*
 * Eases the player toward the last touched or clicked world point each frame, and lets
 * GameController tint its sprite and trail.
 */
using UnityEngine;

public class Player : MonoBehaviour
{
    [SerializeField]
    private float lerpSpeed;

    [SerializeField]
    private ParticleSystem particleTrail;

    private Vector3 newPos;

    void Update()
    {   
        if (Input.touchCount > 0) {
            newPos=Camera.main.ScreenToWorldPoint(Input.GetTouch(0).position);           
        }
		// Mouse input is read after touch, so the mouse point wins when both are present.
		if (Input.GetMouseButton(0))
		{
			 newPos=Camera.main.ScreenToWorldPoint(Input.mousePosition);           
		}

		newPos.z=0;
		transform.position=Vector3.Lerp(transform.position, newPos, lerpSpeed*Time.deltaTime);
		
	}

    public void SetColor(Color _color){
        GetComponent<SpriteRenderer>().color=_color;
        var particleMain = particleTrail.main;
        particleMain.startColor = _color;
    }
}
