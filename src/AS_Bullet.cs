using UnityEngine;

/// <summary>
/// A bullet of the power shot. While enabled it flies forward at speed, and it is destroyed past
/// maxDistance from where it started or after lifeTime seconds, as destructionParam chooses.
/// </summary>
public class AS_Bullet : MonoBehaviour {
	public float speed = 100;
	public float maxDistance = 400;
	public float lifeTime = 5;
	public DestructionParam destructionParam;

	Vector3 start;
	float elapsed;

	void Start() {
		start = transform.position;
	}

	void Update() {
		transform.position += transform.forward * speed * Time.deltaTime;
		elapsed += Time.deltaTime;

		if(destructionParam == DestructionParam.Distance ? Vector3.Distance(start, transform.position) > maxDistance : elapsed > lifeTime) {
			Destroy(gameObject);
		}
	}
}
