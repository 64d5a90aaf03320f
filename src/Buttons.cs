using UnityEngine;
using System.Collections.Generic;
using System;

public class Buttons : MonoBehaviour
{
	private GameObject m_button;
	private float m_scaleValue;
	private bool m_isButtonClick;
	private bool m_isClicked;
	private List<Action<Buttons>> m_clickEvents;
	private Transform m_transform;
	private Vector3 m_orginScale;

	private void Awake()
	{
		m_button = this.gameObject;
		m_clickEvents = new List<Action<Buttons>>();
		m_transform = this.transform;
	}

	private void Start()
	{
		m_scaleValue = 1;
		m_isButtonClick = false;
		m_isClicked = false;
		m_orginScale = m_transform.localScale;
	}

	public void AddClickEvent(Action<Buttons> p_clickEvent)
	{
		m_clickEvents.Add(p_clickEvent);
	}

	private void triggerEvent(List<Action<Buttons>> p_events)
	{
		foreach (var item in p_events)
			item(this);
	}

	//when finger contact with button, scale down button
	public void OnMouseDown()
	{
		// On mobile, a second finger cannot start a press while another button is held or its
		// release animation is still running.
		if(Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android)
		{
			if (ButtonInfo.CurrentButton == null && ButtonInfo.ClickAble)
			{
				// ClickAble stays false until CheckClick runs after the scale-up animation, which
				// blocks any new press.
				ButtonInfo.ClickAble = false;
			}
			else
				return;
		}

		ButtonInfo.CurrentButton = this.gameObject;
		m_isButtonClick = true;
		ScaleDown();
	}

	//if finger not lift up on button but contact outside button, scale up button
	void OnMouseExit()
	{
		// Only a press that started on this button is cancelled, and that cancellation never fires
		// the click events.
		if (m_isButtonClick)
		{
			ButtonInfo.CurrentButton = null;
			m_isButtonClick = false;
			ScaleUp();
		}
	}
	//if the finger contact inside button
	void OnMouseUp()
	{
		ButtonInfo.CurrentButton = null;
		// A release that did not start on this button re-enables clicks so the shared lock is not
		// left stuck.
		if (m_isButtonClick)
		{
			m_isClicked = true;
			m_isButtonClick = false;
			ScaleUp();
		}
		else
			ButtonInfo.ClickAble = true;
	}

	/// <summary>
	/// scale down effect
	/// </summary>
	private void ScaleDown()
	{
		// The scale-down starts from the current scale, so a press during a running animation does
		// not jump.
		iTween.ValueTo(m_button, iTween.Hash("from", m_scaleValue, "to", 0.85f, "time", 0.15f, "onupdate", "UpdateScale", "easetype", "easeoutquart","ignoretimescale",true));
	}

	/// <summary>
	/// scale back to normal
	/// </summary>
	private void ScaleUp()
	{
		// Click events fire from CheckClick only after the scale-up finishes, so the callbacks run
		// after the animation.
		iTween.ValueTo(m_button, iTween.Hash("from", 0.85f, "to", 1f, "time", 0.15f, "onupdate", "UpdateScale", "oncomplete", "CheckClick", "easetype", "easeoutquart","ignoretimescale",true));
	}

	/// <summary>
	/// update and set button localscale
	/// </summary>
	/// <param name="p_updatedValue"></param>
	private void UpdateScale(float p_updatedValue)
	{
		m_scaleValue = p_updatedValue;
		// The scale is relative to the scale at Start, so 0.85 on a scale of 2 gives 1.7.
		m_button.transform.localScale = m_orginScale * p_updatedValue;
	}

	/// <summary>
	/// This triggers the event after animation finish if the behavior is valid
	/// </summary>
	private void CheckClick()
	{
		// The shared lock is released here even when the press was cancelled.
		ButtonInfo.ClickAble = true;
		if (m_isClicked)
		{
			m_isClicked = false;
			triggerEvent(m_clickEvents);
		}
	}

}
