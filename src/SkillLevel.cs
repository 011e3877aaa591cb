using UnityEngine;

//Level of the player who deployed this skill object
public class SkillLevel : MonoBehaviour
{
    public int Level;
}
