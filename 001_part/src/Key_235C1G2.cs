/*
 * Holds a draggable key's ID and the actions the game controller triggers by message.
 * GotoBasePosition tweens the key back to baseTransform over moveSpeed seconds with its collider
 * off. The iTween oncomplete callback CompleteGotoBasePosition turns the collider back on, so the
 * key can't be picked up mid-flight. ShowSuccessKey activates the success key object.
 */
using UnityEngine;
using System;

[System.Serializable]
public class Key_235C1G2 : MonoBehaviour
{
	//정상적으로 락이 되었을 경우 활성화 될 정상 성공 키 
	public GameObject           successKey;
    public float                moveSpeed                   = 0.3f;
    public Transform            baseTransform;
    public int                  id;
    
    public virtual void Start()
    {
    }

    public virtual void Update()
    {
    }   

	//가이드 위치로 이동하여 자리를 잡음.
    public virtual void GotoBasePosition()
    {
        SetCollider(false);
        iTween.MoveTo(gameObject, iTween.Hash("position", baseTransform.position, "time", moveSpeed, 
            "oncomplete", "CompleteGotoBasePosition", "oncompletetarget", gameObject));
    }

	//움직임 완료 후 다시 콜라이더 사용 가능하도록 함..
    public virtual void CompleteGotoBasePosition()
    {
        SetCollider(true);
    }

	//콜라이더 세팅 기능	
	public virtual void SetCollider(bool b)
	{
        // Only the first collider type found, checked in the order sphere, box, mesh, is toggled.
        if      (gameObject.GetComponent(typeof(SphereCollider)))   ((SphereCollider)gameObject.GetComponent(typeof(SphereCollider))).enabled = b;
		else if (gameObject.GetComponent(typeof(BoxCollider)))      ((BoxCollider)gameObject.GetComponent(typeof(BoxCollider))).enabled     = b;
        else if (gameObject.GetComponent(typeof(MeshCollider)))     ((MeshCollider)gameObject.GetComponent(typeof(MeshCollider))).enabled   = b;
	}

    public virtual int GetID()
    {
        return id;
    }

    public virtual void ShowSuccessKey()
    {
        successKey.SetActive(true);
    }

    public virtual void Main()
    {
    }
}
