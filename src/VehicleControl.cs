using UnityEngine;
using UnityEngine.UI;
using UnityEngine.AI;

public class VehicleControl : MonoBehaviour {

    //WayPoints
    public Transform DestinationPoint;

    //navmeshAgent Settings
    public NavMeshAgent agent;
    public float acceleration;

    //Characteristac Settings
    public float speed = 1.0f;
    public Transform[] wheels;

    //AudioClips
    public AudioSource audioSource;
    public AudioClip engineStartSound;

    //IntelligenceLogic's Variabless
    bool isMoving = false;

    GameManager _gameManager;

    bool escaped;
    void OnEnable()
    {
        // Needs an object tagged GameManager that has a GameManager component.
        _gameManager = GameObject.FindWithTag("GameManager").GetComponent<GameManager>();
        
    }

    void Update()
    {
       

    }
    void LateUpdate()
    {
        if (isMoving)
        {
            // Pitch rises with speed, for example 6 units/s gives 0.8 + 6/12 = 1.3.
            audioSource.pitch = 0.8f + agent.velocity.magnitude / 12f;
            for (int b = 0; b < wheels.Length; b++) {
                // Each frame, each wheel turns about its own position by speed × 1.2 degrees.
                wheels [b].RotateAround (wheels [b].position, -wheels [b].right, agent.velocity.magnitude * 1.2f);
            }
        }

        // Fires only once the target is moving and within 10 units of the destination; escaped latches
        // so the failure runs once per instance.
        if(DestinationPoint && !escaped && Vector3.Distance(transform.position,DestinationPoint.position)<10 && isMoving){
            escaped = true;
            OnCompleteRun();
        }

    }


    //This Function Must be PUBLIC
    public void Move() {
        //Play the Engine Start Sound first
        if (engineStartSound) {
            audioSource.PlayOneShot (engineStartSound);
        }
        //use 2 Seconds Delay
        Invoke ("invokeMove", 2.0f);
    }

    public void invokeMove()
    {
        isMoving = true;
        GetComponent<AudioSource>().Play();
        // DestinationPoint must be assigned before this runs.
        agent.destination = DestinationPoint.position;
        agent.speed = speed;
        agent.acceleration = acceleration;
    }

    void OnCompleteRun() {
        _gameManager.MissionSummaryGameOverText.text = "Target Escaped";
        _gameManager.hideWeapon();
        _gameManager.MissionFailed();
    }


}
