/*
 * Serializable sound set: an array of attack clips and one die clip.
 */
using System;
using UnityEngine;

[Serializable]
public class PlayerSounds
{
    public AudioClip[] attackSound;
    public AudioClip dieSound;
}
