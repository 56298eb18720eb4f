/*
 * Lets a character eat this food only when m_Eatable is set and the character is not listed in
 * m_CharactersWontEat; m_CharacterLikeEat is never checked.
 */
using System.Collections.Generic;
using UnityEngine;

public class CanEatFood : MonoBehaviour {
    public List<Juingong> m_CharacterLikeEat = new List<Juingong>();
    public List<Juingong> m_CharactersWontEat = new List<Juingong>();
    public bool m_Eatable = true;

    public bool CanEat(Juingong c) {

        if(m_Eatable){
            return CharacterEat(c);
		}else{
            return false;
        }
    }

    bool CharacterEat(Juingong c) {
        return !m_CharactersWontEat.Contains(c);
    }


}
