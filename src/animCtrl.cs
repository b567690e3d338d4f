using UnityEngine;

public class animCtrl : MonoBehaviour
{
    public Animator _gliderAnimations;
    public PlayerManager _playerManager;

    bool leftActive;
    bool rightActive;
    bool downActive;
    bool neutralActive;

    // Start is called before the first frame update
    void Start()
    {
        // Assigned in Start, which runs before any Update, so PlayerManager's input handlers can
        // use it.
        _gliderAnimations = GetComponent<Animator>();
    }
}
