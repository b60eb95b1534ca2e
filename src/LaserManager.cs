using UnityEngine;

public class LaserManager : MonoBehaviour
{

    public GameObject _laser_Tubo;
    public GameObject _prefab_LaserRayo;
    public GameObject _prefab_LaserRayoFin;
    private GameObject _tmpRayo;

    public Sprite _spriteExplosion;

    public Vector3 _clickPoint;


    void Awake()
    {
    }

    public void setPosition(Vector3 clickPosition)
    {
        _clickPoint = clickPosition;
        createLaserToPoint();
    }

    /// <summary>
    /// Fires a ray sprite from just above and in front of the tube toward _clickPoint.
    /// </summary>
    public void createLaserToPoint()
    {
        // Sets the tube upright again, so the rotation below does not add to an earlier one.
        _laser_Tubo.transform.eulerAngles = new Vector3(0, 0, 0);
        Vector3 startPos = new Vector3(_laser_Tubo.transform.position.x, _laser_Tubo.transform.position.y + .5f, _laser_Tubo.transform.position.z - .5f);
        // The angle from the left of the direction from start to click on the screen's plane:
        // 90 straight above, so 90-angle turns the upright tube toward the click.
        float angle = Vector3.Angle(new Vector3(-1, 0, 0), new Vector3(_clickPoint.x - startPos.x, _clickPoint.y - startPos.y, 0));
        Debug.Log(angle);
        _laser_Tubo.transform.Rotate(0, 0, 90-angle);

        this._tmpRayo = (GameObject)Instantiate(this._prefab_LaserRayo, startPos, Quaternion.identity);
        this._tmpRayo.transform.parent = this.transform;
        
        // Moves the ray in 0.2 seconds, keeping the manager's z instead of the click's.
        iTween.MoveTo(this._tmpRayo, iTween.Hash("x", _clickPoint.x, "y", _clickPoint.y, "z", this.transform.position.z, "time", .2f));
    }

    void OnCollisionEnter2D()
    {
    }

    void Update()
    {
    }

}
