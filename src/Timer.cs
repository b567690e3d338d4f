/*
 * Counts down shield time on a UI Image fill. PlayerManager.HitItem enables the bar, sets maxTime
 * through SetMaxTime and refills timeLeft. When time runs out, smashing is turned off and the
 * shields are removed.
 */
using UnityEngine;
using UnityEngine.UI;

public class Timer : MonoBehaviour
{
    public float maxTime = 5;
    public Image timerBar;
    public float timeLeft;

    PlayerManager _playerManager;
    Shields _shields;

    bool blink;

    private void Awake() {
        // Replaces the inspector reference with the Image on this same object, which PlayerManager
        // then enables.
        timerBar = GetComponent<Image>();
        _playerManager = FindObjectOfType<PlayerManager>();
        _shields = FindObjectOfType<Shields>();

    }
    // Start is called before the first frame update
    void Start()
    {
        timerBar.enabled =  false;
        timeLeft = maxTime;
        blink = false;
    }

    // Update is called once per frame
    void Update()
    {

        if(timerBar.enabled == true)
        {
            if(timeLeft > 0)
            {
                timeLeft -= Time.deltaTime;
                // The fill is the fraction left: 1.5 s of 3 s shows 0.5.
                timerBar.fillAmount = (timeLeft / maxTime);
            
                // The blink flag makes the blink trigger fire only once per countdown.
                if(timeLeft < 1 && blink == false)// start blinking shield
                {
                    _shields.blinkShields();
                    blink = true;
                }
            }
            else
            {
                // The level is reset here as well, because ShieldsOff returns early when the
                // shield scale is already 0.
                _shields.shieldLevel = 0;
                timerBar.enabled = false;
                _playerManager.enableSmashing = false;
                _shields.ShieldsOff();
                blink = false;
            }
        }
    }

    public void SetMaxTime(int level)
    {
        // Level 6 gives 10 seconds, and every other level gives 3.
        switch (level) 
        {
        case 1:
            maxTime = 3;
            break;
        case 2:
            maxTime = 3;
            break;    
        case 3:
            maxTime = 3;
            break;    
        case 4:
            maxTime = 3;
            break;        
        case 5:
            maxTime = 3;
            break;        
        case 6:
            maxTime = 10;
            break;      
        default: 
            maxTime = 3;
            break;                   
        } 
    }
}
