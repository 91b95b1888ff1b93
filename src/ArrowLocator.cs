using UnityEngine;

public class ArrowLocator : MonoBehaviour {
    GameController controller;
    Transform myTransform ;
    private Transform FoodCart;
 
    // Use this for initialization
    void Awake ()
    {
        controller = GameObject.FindGameObjectWithTag("GameController").GetComponent<GameController>();
        myTransform = this.transform;
    }

    // Update is called once per frame
    void FixedUpdate () {
        // FixedUpdate only runs on an active, enabled behaviour, so this test only guards against
        // a parent toggle in the same step.
        if (myTransform.gameObject.activeSelf) {
            myTransform.LookAt(controller.FoodCart);
        }
    }
}
