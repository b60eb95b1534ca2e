/*
 * Shows the explosion sprite as soon as it spawns, then destroys its object after 0.4 seconds.
 */
using UnityEngine;

public class LaserShot : MonoBehaviour {
    public Sprite _spriteExplosion;

    void Awake()
    {
        this.GetComponent<SpriteRenderer>().sprite = this._spriteExplosion;
        Destroy(this.gameObject, .4f);
    }
}
