/*
 * Spins the object every frame at a speed chosen once from the saved weapon scale. Weapons turn
 * about the up axis, and props turn about all three axes at once.
 */
using UnityEngine;

public class ObjectRotation : MonoBehaviour {
    public enum ObjectType { Non = 0, Weapon, Prop }
    public ObjectType thisType;
    WeaponScale nowWeaponScale;
    private float rotateSpeed;

    private void Start() {
        nowWeaponScale = DataSaveLoad.LoadWeaponScale();

        // Larger weapons turn slower, from -720 degrees a second for SMALL to -500 for LARGE. Any
        // other value leaves the speed at 0.
        switch(nowWeaponScale) {
            case WeaponScale.SMALL:
                rotateSpeed = -720;
                break;
            case WeaponScale.MIDDLE:
                rotateSpeed = -610;
                break;
            case WeaponScale.LARGE:
                rotateSpeed = -500;
                break;
        }
    }

    void Update () {
        switch (thisType)
        {
            case ObjectType.Weapon :
                transform.Rotate(Vector3.up * Time.deltaTime * rotateSpeed);
                break;
            case ObjectType.Prop :
                transform.Rotate(Vector3.one * Time.deltaTime * rotateSpeed);
                break;
        }
    }
}
