/*
 * Handles taps or left clicks on the buttons shown at the end of a level. Each frame it starts a
 * coroutine that casts a ray from the main camera through the new touch or click and checks the
 * name of the object it hits. The hit button is enlarged, and after a short pause a scene is
 * loaded. Which scene depends on the current level's number, parsed from the loaded scene name.
 */
using UnityEngine;
using System.Collections;
using System.Linq;

[System.Serializable]
public class NextLevelButton : UnityEngine.MonoBehaviour
{
	private string nextLvl;

	private UnityEngine.RaycastHit hitInfo = default(UnityEngine.RaycastHit);

	private UnityEngine.Ray ray = default(UnityEngine.Ray);

	public NextLevelButton()
	{
	}

	public virtual void Start()
	{
		// Worked out once, at start; for example, "level_7" gives "level_8".
		nextLvl = "level_" + (convertToInt(UnityEngine.Application.loadedLevelName) + 1).ToString();
	}

	public virtual int convertToInt(string stringContainingNumber)
	{
		// Keeps the text from the first digit to the end, so "level_12" gives 12. The name must
		// contain a digit, and every character after that first digit must also be a digit.
		return System.Convert.ToInt32(stringContainingNumber.Substring(System.Linq.Enumerable.ToList<char>(stringContainingNumber).FindIndex(char.IsDigit)));
	}

	public virtual void Update()
	{
		// A new coroutine starts every frame; when there is no new touch or click, it ends at once
		// through the yield break.
		StartCoroutine(touchManager());
	}

	public virtual System.Collections.IEnumerator touchManager()
	{
		// A touch that has just begun is checked before the mouse, so it wins when both happen in
		// the same frame.
		if (UnityEngine.Input.touches.Length > 0 && UnityEngine.Input.touches[0].phase == UnityEngine.TouchPhase.Began)
		{
			ray = UnityEngine.Camera.main.ScreenPointToRay(UnityEngine.Input.touches[0].position);
		}
		else if (UnityEngine.Input.GetMouseButtonDown(0))
		{
			ray = UnityEngine.Camera.main.ScreenPointToRay(UnityEngine.Input.mousePosition);
		}
		else
		{
			yield break;
		}
		if (UnityEngine.Physics.Raycast(ray, out hitInfo))
		{
			UnityEngine.GameObject objectHit = hitInfo.transform.gameObject;
			if (UnityEngine.Physics.Raycast(ray, out hitInfo))
			{
				string text = objectHit.name;
				if (text == "nextLevelBtn")
				{
					makeButtonBigger(hitInfo.transform.gameObject);
					// The pause lets the enlarged button be seen before the scene changes.
					yield return new UnityEngine.WaitForSeconds(0.15f);
					// Levels 5, 10, 15, 20, 25 and 30 end a world, so the game goes back to world
					// selection instead of loading nextLvl.
					if (convertToInt(UnityEngine.Application.loadedLevelName) == 5 || convertToInt(UnityEngine.Application.loadedLevelName) == 10 || convertToInt(UnityEngine.Application.loadedLevelName) == 15 || convertToInt(UnityEngine.Application.loadedLevelName) == 20 || convertToInt(UnityEngine.Application.loadedLevelName) == 25 || convertToInt(UnityEngine.Application.loadedLevelName) == 30)
					{
						UnityEngine.Application.LoadLevel("WorldSelection");
					}
					else
					{
						UnityEngine.Application.LoadLevel(nextLvl);
					}
				}
				else if (text == "chooseLevelBtn")
				{
					makeButtonBigger(hitInfo.transform.gameObject);
					yield return new UnityEngine.WaitForSeconds(0.15f);
					// Each group of five levels maps to one selection scene: 1–5 to ep1, 6–10 to
					// ep2, and so on up to 30. For example, level 12 loads level_Selection_ep3,
					// and a level above 30 loads nothing.
					if (convertToInt(UnityEngine.Application.loadedLevelName) < 6)
					{
						UnityEngine.Application.LoadLevel("level_Selection_ep1");
					}
					else if (convertToInt(UnityEngine.Application.loadedLevelName) >= 6 && convertToInt(UnityEngine.Application.loadedLevelName) < 11)
					{
						UnityEngine.Application.LoadLevel("level_Selection_ep2");
					}
					else if (convertToInt(UnityEngine.Application.loadedLevelName) >= 11 && convertToInt(UnityEngine.Application.loadedLevelName) < 16)
					{
						UnityEngine.Application.LoadLevel("level_Selection_ep3");
					}
					else if (convertToInt(UnityEngine.Application.loadedLevelName) >= 16 && convertToInt(UnityEngine.Application.loadedLevelName) < 21)
					{
						UnityEngine.Application.LoadLevel("level_Selection_ep4");
					}
					else if (convertToInt(UnityEngine.Application.loadedLevelName) >= 21 && convertToInt(UnityEngine.Application.loadedLevelName) < 26)
					{
						UnityEngine.Application.LoadLevel("level_Selection_ep5");
					}
					else if (convertToInt(UnityEngine.Application.loadedLevelName) >= 26 && convertToInt(UnityEngine.Application.loadedLevelName) < 31)
					{
						UnityEngine.Application.LoadLevel("level_Selection_ep6");
					}
				}
				else if (text == "reloadBtn")
				{
					makeButtonBigger(hitInfo.transform.gameObject);
					yield return new UnityEngine.WaitForSeconds(0.15f);
					UnityEngine.Application.LoadLevel(UnityEngine.Application.loadedLevelName);
				}
			}
		}
	}

	public virtual void makeButtonBigger(UnityEngine.GameObject _objectHit)
	{
		// Adds 0.25 to the x and z scale and leaves y as it is.
		float num = _objectHit.transform.localScale.x + 0.25f;
		UnityEngine.Vector3 localScale = _objectHit.transform.localScale;
		localScale.x = num;
		_objectHit.transform.localScale = localScale;
		float z = _objectHit.transform.localScale.z + 0.25f;
		UnityEngine.Vector3 localScale2 = _objectHit.transform.localScale;
		localScale2.z = z;
		_objectHit.transform.localScale = localScale2;
	}
}
