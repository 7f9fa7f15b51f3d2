/*
 * Shows a drag-scrollable list of LeaderboardEntry rows under GfxContent. Normal and expert header
 * toggles raise EventDifficultyChanged so the owner can re-feed the list. SetList reuses row
 * objects, creates missing ones and destroys the surplus. Update moves the content with the
 * pointer while dragging, then passes the release speed to ScrollPhysics, which springs back past
 * either limit.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class LeaderboardView : MonoBehaviour 
{
	public delegate void HandlerDelegate(bool value);
	public event HandlerDelegate EventDifficultyChanged;
	
	/// <summary>
	/// Content y stays between 54 and maxValue - 180 + 54, at 36 units per row; four rows give
	/// maxValue 198 and an upper limit of 72.
	/// </summary>
	private const float ViewHeight = 180;
	private const float FirstEntryPosition = 54;
	
	public GameObject GfxHeaderNormal;
	public GameObject GfxHeaderExpert;
	public GameObject GfxContent;
	public GameObject EntryPrefab;
	
	private List<LeaderboardEntry> _entries;
	private int _entryCount;
	private bool _expert;

	private float _inputStartY;
	private float _contentYAtMouseDown;
	private bool _isMouseDown;
	private Vector3 _contentOrigin;
	private float _headerOriginY;
	private Camera _viewCamera;
	private ScrollPhysics _scroll;
	private bool _initialized;
	private bool _isUsingLargeView;
	private float lastMouseDownY;

	void Start()
	{
		_viewCamera = transform.parent.gameObject.GetComponentInChildren<Camera>();

		FixAspect();

		Init(UserSettings.I.expert);
	}
	
	private void Init(bool pExpert)
	{
		// Runs once, from Start or from the first SetList, whichever comes first, so that call's
		// pExpert sets the initial toggle.
		if (_initialized) return;
		_initialized = true;
		
		_expert = pExpert;
		
		_scroll = new ScrollPhysics();
		_scroll.position = FirstEntryPosition;

		_contentOrigin = GfxContent.transform.localPosition;
		_contentOrigin.Scale(new Vector3(1, 0, 1));
		_headerOriginY = GfxHeaderNormal.transform.localPosition.y;
		
		GfxHeaderNormal.GetComponent<ToggleButton>().ButtonUpEvent += HandleButtonNormalUpEvent;
		GfxHeaderExpert.GetComponent<ToggleButton>().ButtonUpEvent += HandleButtonExpertUpEvent;

		UpdateToggles();
		
		_entries = new List<LeaderboardEntry>();
		
		var list = new List<LeaderboardEntryVO>();

		SetList(list, _expert);
	}
	
	void OnDisable()
	{
	
	}
	
	private void UpdateToggles()
	{
		GfxHeaderNormal.GetComponent<ToggleButton>().SetToggle(!_expert);
		GfxHeaderExpert.GetComponent<ToggleButton>().SetToggle(_expert);
	}
	
	private void HandleButtonNormalUpEvent(ToggleButton source)
	{
		_expert = false;
		UpdateToggles();
		
		if(EventDifficultyChanged!=null)
		{
			EventDifficultyChanged(_expert);
		}
	}
	
	private void HandleButtonExpertUpEvent(ToggleButton source)
	{
		_expert = true;
		UpdateToggles();
		
		if(EventDifficultyChanged!=null)
		{
			EventDifficultyChanged(_expert);
		}
	}
	
	public void SetList(List<LeaderboardEntryVO> list, bool pExpert)
	{
		Init(pExpert);
		
		int listIndex = 0;
		int oldListEntryCount = _entries.Count;
		// Pads the caller's own list to four rows with blank entries, which draw as empty
		// backgrounds; two entries become four.
		_entryCount = list.Count;

		if(_entryCount < 4)
		{
			for(int j=_entryCount; j<4; j++)
			{
				list.Add(new LeaderboardEntryVO());
			}

			_entryCount = list.Count;
		}
		foreach (LeaderboardEntryVO entryVO in list)
		{
			LeaderboardEntry entryScript;
			
			if(listIndex < oldListEntryCount)
			{
				entryScript = _entries[listIndex];
			}
			else
			{
				var entry = GameObject.Instantiate(EntryPrefab) as GameObject;
				entryScript = entry.GetComponent<LeaderboardEntry>();
				entryScript.transform.parent = GfxContent.transform;
				
				_entries.Add(entryScript);
			}
			
			entryScript.SetEntry(entryVO, listIndex);
			
			listIndex++;
		}
		
		// Walks backward so RemoveAt never shifts an index still to be visited.
		for(int j=oldListEntryCount-1; j>=listIndex; j--)
		{
			GameObject.Destroy(_entries[j].gameObject);
			_entries.RemoveAt(j);
		}
	}
	
	private void FixAspect()
	{
		float aspect = GameObject.Find("Hud Camera").GetComponent<Camera>().aspect;

		const float min = 0.5970874f;
		const float max = 0.666666f;
		const float total = max - min;

		// current is 0 at an aspect of 0.666666 or wider and 1 at 0.597 or narrower; at 1 the
		// viewport gets left -0.12 and width 1.19.
		float current = Mathf.Clamp01((max - aspect)/total);

		const float min8to9_left = 0.05f;
		const float min8to9_width = 0.9f;

		float left = min8to9_left - 0.17f * current;
		float width = min8to9_width + 0.29000008f * current;

		// Viewports at or below a quarter of the height move up by up to 0.02 as the aspect
		// narrows; higher ones move down.
		if(_viewCamera.rect.y > 0.25f)
		{
			current = -current;
		}
		const float max8to9_vDiff = 0.02f;
		float up = _viewCamera.rect.y + current * max8to9_vDiff;
		float constant_height = _viewCamera.rect.height;

		// FixAspect runs only from Start, so SetUseLargeView has an effect only if it is called
		// before this Start.
		if(_isUsingLargeView)
		{
			up += 0.2f;
		}

		_viewCamera.rect = new Rect(left, up, width, constant_height);
	}

	public void SetUseLargeView()
	{
		_isUsingLargeView = true;
	}
	
	void Update()
	{
		if(_scroll == null) return;
		
		var ray = _viewCamera.ScreenPointToRay(Input.mousePosition);

		float newContentY = GfxContent.transform.localPosition.y;

		if(Input.GetMouseButton(0))
		{
			if(_isMouseDown)
			{
				float diffY = _inputStartY - Input.mousePosition.y;
				newContentY = _contentYAtMouseDown - diffY;
			}
			else
			{
				RaycastHit hit;
				// A drag starts only when the press hits this object's own collider.
				if(collider.Raycast(ray, out hit, 100000000))
				{
					_inputStartY = Input.mousePosition.y;
					_contentYAtMouseDown = GfxContent.transform.localPosition.y;
					_isMouseDown = true;
				}
			}
		}
		else if(_isMouseDown)
		{
			// The release speed is the pointer's y change since the last dragged frame, times 10;
			// a 3-pixel change adds 30 to velocity.
			_scroll.velocity += (Input.mousePosition.y - lastMouseDownY) * 10;
			_isMouseDown = false;
		}
		
		float maxValue = FirstEntryPosition + _entryCount * 36;
		float clampedContentY = newContentY;
		
		if(clampedContentY < FirstEntryPosition)
		{
			clampedContentY = FirstEntryPosition;
		}
		else if(clampedContentY > maxValue - ViewHeight + FirstEntryPosition)
		{
			clampedContentY = maxValue - ViewHeight + FirstEntryPosition;
		}

		if(_isMouseDown)
		{
			if(clampedContentY != newContentY)
			{
				// While dragging past a limit, the content shows only half the overshoot: a
				// pointer-driven 40 against the limit 54 is drawn at 47.
				newContentY += (clampedContentY - newContentY)*0.5f;
			}

			lastMouseDownY = Input.mousePosition.y;
			
			_scroll.position = newContentY;
		}
		else
		{
			if(clampedContentY != newContentY)
			{
				// Out of bounds after release, strong drag plus the spring pulls the content back
				// to the limit; inside the limits, light drag lets it coast.
				_scroll.drag = 5;
				_scroll.SpringToTarget(clampedContentY, Time.deltaTime);
			}
			else
			{
				_scroll.drag = 0.5f;
			}
			
			_scroll.Update(Time.deltaTime);
			newContentY = _scroll.position;
		}
		
		Vector3 pos = GfxHeaderNormal.transform.localPosition;
		// Headers follow the content only when it is pulled below the top limit; otherwise they
		// stay at their original y.
		pos.y = _headerOriginY + Mathf.Min(0, (newContentY - FirstEntryPosition));
		GfxHeaderNormal.transform.localPosition = pos;

		pos = GfxHeaderExpert.transform.localPosition;
		pos.y = _headerOriginY + Mathf.Min(0, (newContentY - FirstEntryPosition));
		GfxHeaderExpert.transform.localPosition = pos;

		pos = GfxContent.transform.localPosition;

		// When the list is slow and within 1 unit of the top, it snaps to exactly 54 so the
		// leftover spring motion stops.
		if(_isMouseDown == false && _scroll.velocity < 15 && _scroll.velocity > -15)
		{
			float distanceFromLast = (FirstEntryPosition - newContentY);
			if(distanceFromLast < 1 && distanceFromLast > -1)
			{
				newContentY = FirstEntryPosition;
				_scroll.position = newContentY;
			}
		}

		pos.y = newContentY;
		GfxContent.transform.localPosition = pos;
	}
}
