using UnityEngine;

public class ObjectRotation : MonoBehaviour {
    public enum ObjectType { Non = 0, Weapon, Prop }
    public ObjectType thisType;
    WeaponScale nowWeaponScale;
    private float randomSpeed;

    private void Start() {
        nowWeaponScale = DataSaveLoad.LoadWeaponScale();

        switch(nowWeaponScale) {
            case WeaponScale.SMALL:
                randomSpeed = -720;
                break;
            case WeaponScale.MIDDLE:
                randomSpeed = -610;
                break;
            case WeaponScale.LARGE:
                randomSpeed = -500;
                break;
        }
    }

    void Update () {
        switch (thisType)
        {
            case ObjectType.Weapon :
                transform.Rotate(Vector3.up * Time.deltaTime * randomSpeed);
                break;
            case ObjectType.Prop :
                transform.Rotate(Vector3.one * Time.deltaTime * randomSpeed);
                break;
        }
    }
}
