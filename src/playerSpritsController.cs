/*
 * Shows one of five player sprite objects at a time. Awake publishes a static instance and gathers
 * the five transforms, Start shows the running one, and each public method switches to its own
 * sprite.
 */
using UnityEngine;

public class playerSpritsController : MonoBehaviour {

    [SerializeField] private Transform runing;
    [SerializeField] private Transform lon;
    [SerializeField] private Transform bird;
    [SerializeField] private Transform ong;
    [SerializeField] private Transform squirrel;

    /// <summary>
    /// Built in Awake, so Start and the public methods can rely on it.
    /// </summary>
    Transform[] states;

    public static playerSpritsController instance;
  
   void Awake()
    {
        // If several components wake, the last one is kept.
        instance = this;
        states = new Transform[] { runing, lon, bird, ong, squirrel };
    }
	void Start () {

        Running();
	}
	
	void Update () {
	
	}

    public void Lon()
    {
        Active(lon);
    }

    public void Running()
    {
        Active(runing);
    }
    public void Bird()
    {
        Active(bird);
    }

    public void Ong()
    {
        Active(ong);
    }

    public void Squirrel()
    {
        Active(squirrel);
    }

    /// <summary>
    /// Shows the matching entry and hides every other, by reference comparison.
    /// </summary>
    void Active(Transform activeState)
    {
        foreach(var state in states)
        {
            if(state == activeState)
            {
                state.gameObject.SetActive(true);
            }
            else
            {
                state.gameObject.SetActive(false);
            }
        }
    }
}
