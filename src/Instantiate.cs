/*
 * Every 0.4 seconds, spawns count copies of the flyBar prefab and parents them under this object.
 * Each copy gets a random x offset of up to 2.5 either side of this object, sits at z 0 and has a
 * random z rotation.
 */
using System;
using UnityEngine;

public class Instantiate : MonoBehaviour
{
    private float _time;

    public GameObject flyBar;

    public bool lifeTime;

    public float flyBarTime;
    public int count = 5;

    private void Start()
    {
    }

  
    
    private void Update()
    {
        _time += Time.deltaTime;
        if (_time >= 0.4f)
        {
            _time = 0;
            for (int i = 0; i < count; i++)
            {
                GameObject obj = (GameObject) Instantiate(flyBar, new Vector3(UnityEngine.Random.Range(-2.5f, 2.5f) + transform.position.x, transform.position.y, 0), Quaternion.Euler(0, 0, UnityEngine.Random.Range(0, 360)));
                obj.transform.parent = gameObject.transform;
                // Only with lifeTime set does each copy's flyBar component get lifetime switched
                // on and this object's flyBarTime.
                if (lifeTime)
                {
                    obj.GetComponent<flyBar>().lifetime = true;
                    obj.GetComponent<flyBar>().flyBarTime = flyBarTime;
                }
            }
        }
      
    }
}
