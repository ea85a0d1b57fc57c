/*
 * Switches the player between two forms, Jet and Transformer, through an intermediate Animation
 * object. Each public method hides the current form's controls, moves Animation onto that form,
 * plays a transform clip and deactivates the form. Its coroutine then waits 2.5 seconds and shows
 * the other form 5 units higher. It also carries HP across, switches the cameras and the minimap
 * target, and enables that form's controls.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Transformation : MonoBehaviour
{
    public GameObject boom,excavatorbutton,RebotButton;
    public GameObject Transformer, Animation,Jet;

    public Animator Ani;

    public Sprite JetSprite, RobotSprite;

    public CanvasGroup TransformerControls, JetControls;

    public GameObject TransformerCamera,l3collider,JetCamera;
    public bl_MiniMap Map;

    public GameObject controls_robot;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    IEnumerator ConvertTransformer()
    {
        yield return new WaitForSeconds(2.5f);
        // Spawns above the animation: with Animation at y 10, Transformer appears at y 15.
        Transformer.transform.position = new Vector3(Animation.transform.position.x, Animation.transform.position.y + 5, Animation.transform.position.z);       
        excavatorbutton.SetActive(true);           
        Transformer.SetActive(true);
        Animation.SetActive(false);
        TransformerCamera.SetActive(true);
        // Carries damage across forms so that switching does not restore health.
        Transformer.GetComponent<HWRWeaponSystem.DamageManager>().HP = Jet.GetComponent<HWRWeaponSystem.DamageManager>().HP;
        // The transformer camera takes the jet camera's pose, so the view stays in place during
        // the swap.
        TransformerCamera.transform.position = JetCamera.transform.position;
        TransformerCamera.transform.localRotation = JetCamera.transform.localRotation;
        Map.m_Target = Transformer;
        JetCamera.SetActive(false);
        // Setting alpha, interactable and blocksRaycasts together shows the controls and lets them
        // receive touches again.
        TransformerControls.alpha = 1;
        TransformerControls.interactable = true;
        TransformerControls.blocksRaycasts = true;

        controls_robot.SetActive(true);
    }

    IEnumerator ConvertJet()
    {
        
        yield return new WaitForSeconds(2.5f);
        Jet.transform.position = new Vector3(Transformer.transform.position.x, Transformer.transform.position.y + 5, Transformer.transform.position.z);
        // The Jet keeps the transformer's facing as well as its position, raised 5 on y.
        Jet.transform.rotation = Transformer.transform.rotation;
        RebotButton.SetActive(true);
        
        JetCamera.SetActive(true);
        TransformerCamera.SetActive(false);
        Map.m_Target = Jet;
        Jet.SetActive(true);       
        Jet.GetComponent<HWRWeaponSystem.DamageManager>().HP = Transformer.GetComponent<HWRWeaponSystem.DamageManager>().HP;
        Animation.SetActive(false);
        // The follow camera must track the Jet, which is now active.
        JetCamera.GetComponent<FollowCamera>().Target = Jet;
       
        JetControls.alpha = 1;
        JetControls.interactable = true;
        JetControls.blocksRaycasts = true;
    }

    public void rebottoexcavator()
    {
        excavatorbutton.SetActive(false);
        // Hiding with alpha alone would leave invisible controls that still catch input, so all
        // three settings are cleared.
        TransformerControls.alpha = 0;
        TransformerControls.interactable = false;
        TransformerControls.blocksRaycasts = false;
        // The jet camera starts where the transformer camera was, so ConvertJet shows it without a
        // jump.
        JetCamera.transform.position = TransformerCamera.transform.position;
        Animation.transform.position = Transformer.transform.position;
        Animation.transform.rotation = Transformer.transform.rotation;       
        Animation.transform.localScale = Transformer.transform.localScale; 
        Animation.SetActive(true);
        Ani.Play("RobotToShark");
        Transformer.SetActive(false);

        controls_robot.SetActive(false);                   
        StartCoroutine(ConvertJet());
       
    }

    public void excavatortorebot()
    {
        JetControls.alpha = 0;
        JetControls.interactable = false;
        JetControls.blocksRaycasts = false;
        RebotButton.SetActive(false);
        Animation.transform.localScale = Transformer.transform.localScale;
        Animation.transform.position = Jet.transform.position;
        Animation.SetActive(true);
        // While this clip plays, Animation stands at the jet's position with the transformer's
        // scale.
        Ani.Play("SharkToRobot");
        Jet.SetActive(false);
        Ani.SetTrigger("Reverse");
        StartCoroutine(ConvertTransformer());
    }
}
