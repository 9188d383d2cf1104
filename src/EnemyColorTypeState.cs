/*
 * Maps the shared enemyColor to an array of four floats. The first two values stay 1.0, and the
 * last two grow with the color, from 1.0 for Base up to 3.0 for Black.
 */
using UnityEngine;

public class EnemyColorTypeState : MonoBehaviour
{
    /// <summary>
    /// Static, so a single value is shared by every caller and read by ReturnEnemyColorState.
    /// </summary>
    public static EnemyColorType enemyColor;

    public static float[] ReturnEnemyColorState()
    {
        // A color that the switch does not list returns this default array of four zeros.
        float[] returnFloat = new float[4];

        switch (enemyColor)
        {
            case EnemyColorType.Base:
                returnFloat = new float[] { 1.0f, 1.0f, 1.0f, 1.0f};
                break;

            case EnemyColorType.Blue:
                returnFloat = new float[] { 1.0f, 1.0f, 1.1f, 1.1f};
                break;

            case EnemyColorType.Green:
                returnFloat = new float[] { 1.0f, 1.0f, 1.2f, 1.2f};
                break;

            case EnemyColorType.Purple:
                returnFloat = new float[] { 1.0f, 1.0f, 1.3f, 1.3f};
                break;

            case EnemyColorType.Red:
                returnFloat = new float[] { 1.0f, 1.0f, 1.4f, 1.4f};
                break;

            case EnemyColorType.Teal:
                returnFloat = new float[] { 1.0f, 1.0f, 1.5f, 1.5f};
                break;

            case EnemyColorType.Yellow:
                returnFloat = new float[] { 1.0f, 1.0f, 1.6f, 1.6f};
                break;

            case EnemyColorType.White:
                returnFloat = new float[] { 1.0f, 1.0f, 2.5f, 2.5f};
                break;

            case EnemyColorType.Black:
                returnFloat = new float[] { 1.0f, 1.0f, 3.0f, 3.0f};
                break;
        }

        return returnFloat;
    }
}
