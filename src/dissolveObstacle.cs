using UnityEngine;

/// <summary>
/// Plays the "obstacleNomore" animation state whenever any collider enters this object's trigger,
/// whatever that collider is.
/// </summary>
public class dissolveObstacle : MonoBehaviour
{
    Animator _anim;
    PlayerManager _playerManager;

    private void Awake() {
        _anim = GetComponent<Animator>();
        _playerManager = FindObjectOfType<PlayerManager>();
    }

    void OnTriggerEnter(Collider other)  
    {
       _anim.Play("obstacleNomore");
    }
}
