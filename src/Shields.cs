/*
 * Drives the shield's look through Animator triggers and a material color. PlayerManager.HitItem
 * raises shieldLevel and calls ShieldsOn and setShieldColor, and Timer later calls blinkShields
 * and ShieldsOff. The guards read transform.localScale.x as the shield's state: exactly 2.5 means
 * fully shown and 0 means hidden.
 */
using UnityEngine;

public class Shields : MonoBehaviour
{
    private Color defaultColor = new Color(128/255f,81/255f,117/255f,0);
    private Color blueShield = new Color(48/255f,49/255f,79/255f,0);

    private Color blue1 = new Color(66/255f,69/255f,115/255f,0);
    private Color blue2 = new Color(66/255f,70/255f,115/255f,0);
    private Color blue3 = new Color(66/255f,87/255f,115/255f,0);
    private Color cyan1 = new Color(120/255f,166/255f,164/255f,0);
    private Color cyan2 = new Color(191/255f,242/255f,243/255f,0);
    private Color cyanShield = new Color(71/255f,128/255f,137/255f,0);

    public Animator anim;

    public AudioSource shieldsOffSFX;

    public Renderer _shieldColor;

    public int shieldLevel;

    public bool finalShield;

    private void Awake() {
        // Awake overwrites any values set in the inspector with the Animator and Renderer on this
        // same object.
        anim = GetComponent<Animator>();
        _shieldColor = GetComponent<Renderer>();
    }

    // Start is called before the first frame update
    void Start()
    {
    }

    public void ShieldsOn() {

        // if shield is already full size, ignore
        if(transform.localScale.x == 2.5f)
            return;

        anim.SetTrigger("activateShield");

    }

    public void blinkShields()
    {
        if(transform.localScale.x == 0)
            return;

        anim.SetTrigger("blinkShield");
    }

    public void ShieldsOff() 
    {
        if(transform.localScale.x == 0)
            return;

        shieldsOffSFX.Play();
        anim.SetTrigger("deactivateShield");
        // Clears the level so the next pickup starts again at level 1.
        finalShield = false;
        shieldLevel = 0;
    }

    // Set the shield to the private shield color global variables
    public void setShieldColor(int level) 
    {
        // Levels 2–6 map to blue1, blue2, blue3, cyan1 and cyan2. Level 1 and any other value,
        // including 0 or 7, use cyan1.
        switch (level) 
        {
        case 1:
            shieldLevelZero();
            break;
        case 2:
            shieldLevelOne();    
            break;
        case 3:
            shieldLevelTwo();    
            break;
        case 4:
            shieldLevelThree();        
            break;
        case 5:
            shieldLevelFour();    
            break;
        case 6:
            shieldLevelFive();    
            break;
        default: 
            shieldLevelZero();    
            break;                  
        } 

    }

    public void shieldLevelZero() 
    {
        // Renderer.material gives this renderer its own material instance, and the shader needs a
        // "ShieldColor" property.
        _shieldColor.material.SetColor("ShieldColor", cyan1);
    }

    public void shieldLevelOne() 
    {
        _shieldColor.material.SetColor("ShieldColor", blue1);
    }

    public void shieldLevelTwo() 
    {
        _shieldColor.material.SetColor("ShieldColor", blue2);
    }

    public void shieldLevelThree() 
    {
        _shieldColor.material.SetColor("ShieldColor", blue3);
    }

    public void shieldLevelFour() 
    {
        _shieldColor.material.SetColor("ShieldColor", cyan1);
    }

    public void shieldLevelFive() 
    {
        _shieldColor.material.SetColor("ShieldColor", cyan2);
    }
}
