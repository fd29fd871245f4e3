/*
 * Handles the car's contacts during play: barrier triggers start an animation after one second, a
 * "Plane" trigger or "HitB" collision fails the run through UIManager_GP, and each "BB" collision
 * costs 10 health.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class CarCollision : MonoBehaviour 
{
    public Animator anim;

    public string BarrierUpAnim;
    public string BarrierDownAnim;

    public Slider Health_Slider;
    public int health;
    public Text health_text;
    
    void Start()
    {
        // Slider.value is clamped to the slider's min and max, so those settings set the visible
        // scale of health.
        Health_Slider.value = health;
    }

    void Update()
    {
        
    }
    void OnTriggerEnter (Collider other)
    {
        if (other.gameObject.CompareTag("Plane"))
        {
            UIManager_GP._instance.FailFun();
        }
        if (other.gameObject.CompareTag("Barrierdown"))
        {
            Debug.Log("BarrierDown");
            // Invoke finds the method by its name string after 1 second, so the string must match
            // the method name.
            Invoke("Play_Barrier_Down_Anim",1f);
        }
        else if (other.gameObject.CompareTag("Barrierup"))
        {
            Debug.Log("BarrierUp");
            Invoke("Play_Barrier_Up_Anim", 1f);
        }
    }

	void OnCollisionEnter (Collision other)
    {
       
        if (other.gameObject.CompareTag("BB"))
        {
            health = health - 10;
            Health_Slider.value = health;
        }
        // Only an exact 0 fails here: starting at 30, the third BB hit gives 0. This check runs on
        // every collision, not only BB ones.
        if (health == 0)
        {
            UIManager_GP._instance.FailFun();
        }
        if (other.gameObject.CompareTag("HitB"))
        {
            UIManager_GP._instance.FailFun();
        }

    }
    
    void Play_Barrier_Down_Anim()
    {
        anim.Play(BarrierDownAnim);
    }

    void Play_Barrier_Up_Anim()
    {
        anim.Play(BarrierUpAnim);
    }
} 
