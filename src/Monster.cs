/*
 * Each touch that picks an object destroys that object and spawns one copy of the enemy prefab at
 * a random point along the screen's top edge.
 */
using System;
using UnityEngine;

public class Monster : MonoBehaviour {

    public GameObject enemy;

    void OnEnable()
    {
        // Subscription to Gesture events
        EasyTouch.On_TouchStart += On_TouchStart;
    }

    void OnDisable()
    {
        EasyTouch.On_TouchStart -= On_TouchStart;
    }

    void On_TouchStart( Gesture gesture)
    {
        // simulation box hit detection
        if (gesture.pickObject != null)
        {
            // start sequence system 
            Destroy(gesture.pickObject);
            CreateMonster();
        }
    }

    void CreateMonster()
    {
        // The depth of twice the near clip plane places the spawn just in front of the camera.
        // With no prefab set, nothing spawns.
        if (enemy != null)
            Instantiate(enemy, Camera.main.ScreenToWorldPoint(new Vector3(UnityEngine.Random.Range(0,Screen.width),Screen.height,Camera.main.nearClipPlane * 2)), Quaternion.identity);
       }
}
