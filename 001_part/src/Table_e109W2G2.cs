/*
 * Holds the state of one table: its food, whether food sits on it, whether it is blank, its
 * character and the paths that character walks. SetConnectionCharacter copies the paths, moveTime
 * and this table onto the character's Charactor_e109W2G2 component, so myCharacter must be set
 * first. ReSet returns the fields to their constructor values and destroys myFoodParentObject.
 */
using UnityEngine;

[System.Serializable]
public class Table_e109W2G2 : MonoBehaviour
{
    //myFood가 있는 테이블인지
    public string myFood;
    //음식이름이 있는 이름을 설정(EAT함수)
    public Transform myFoodParentObject;

    //Food를 놓는 속도
    public float moveTime;

    /// <summary>
    /// Set through SetMyCharacter before EatingAnimation or SetConnectionCharacter is called; it
    /// becomes null after ReSet.
    /// </summary>
    public GameObject myCharacter;
    //캐릭터이동

    public string[] pathIn;
    public string[] pathOut;

    public bool isBlankTable;

    /// <summary>
    /// ScaleLoopTable_e109W2G2 pulses only tables where this is false.
    /// </summary>
    public bool foodOnTable;

    //테이블에 음식이 있는지
    public GameObject mesh;
    //빈테이블은 자신의 Mesh Object를 Child로
    public Table_e109W2G2()
    {
        // "none" marks a table with no food; ReSet restores it.
        myFood = "none";
        isBlankTable = true;
    }
    // Use this for initialization
    public virtual void Start()
    {

    }

    // Update is called once per frame
    public virtual void Update()
    {

    }

 
    public virtual void SetMyFood(string s)
    {
        myFood = s;
    }

    public virtual string GetMyFood()
    {
        return myFood;
    }

    public virtual void SetFoodOnTable(bool b)
    {
        foodOnTable = b;
    }

    public virtual bool GetFoodOnTable()
    {
        return foodOnTable;
    }
       


    public virtual void SetMyFoodParentObject(Transform t)
    {
        myFoodParentObject = t;
    }

    public virtual Transform GetMyFoodParentObject()
    {
        return myFoodParentObject;
    }


    public virtual void SetMyCharacter(GameObject ch)
    {
        myCharacter = ch;
    }


    public virtual GameObject GetMyCharacter()
    {
        return myCharacter;
    }

    public virtual void SetisBlankTable(bool b)
    {
        isBlankTable = b;
    }

    public virtual bool GetisBlankTable()
    {
        return isBlankTable;
    }

    public virtual GameObject GetMesh()
    {
        return mesh;
    }
    // 캐릭터가 먹는 모션 출력
    public virtual void EatingAnimation()
    {

        // Sent by message, so the character needs a method with this name.
        myCharacter.SendMessage("EatingAnimation");
    }

    // 캐릭터 연결  
	public virtual void SetConnectionCharacter()
    {
        ((Charactor_e109W2G2)myCharacter.GetComponent (typeof(Charactor_e109W2G2))).pathIn = pathIn;
        ((Charactor_e109W2G2)myCharacter.GetComponent (typeof(Charactor_e109W2G2))).pathOut = pathOut;
        ((Charactor_e109W2G2)myCharacter.GetComponent (typeof(Charactor_e109W2G2))).moveTime = moveTime;
        ((Charactor_e109W2G2)myCharacter.GetComponent (typeof(Charactor_e109W2G2))).myTable = gameObject;
	}

    public virtual void ReSet()
{
        myFood = "none";
        myCharacter = null;
        isBlankTable = true;
        foodOnTable = false;
		
        // Until SetMyFoodParentObject is called again, this field still refers to the destroyed
        // object.
        Destroy(myFoodParentObject.gameObject);
    }

   }
