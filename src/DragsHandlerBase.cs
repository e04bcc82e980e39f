using UnityEngine;
using UnityEngine.EventSystems;
using System.Globalization;

/// <summary>
/// The drag every DragsHandlerNN does with its side-bar item. Begin drag shows the item's drag
/// image (its child named "...Dragging", whose tag tells the drop targets which item it is) and
/// sets the level canvas to ScreenSpaceOverlay, so that the image can follow the pointer in screen
/// units; each drag moves the image to the pointer; end drag hides the image and sets the canvas
/// back to ScreenSpaceCamera. Unity calls the target's OnDrop before OnEndDrag, so the targets
/// still read itemBeingDragged. A disabled handler starts no drag, as the event system sends
/// nothing to a disabled component. Each variant keeps its own static itemBeingDragged and flags.
/// The drag image is the child whose name holds "Dragging" (level 9's guitar calls it
/// "DraggingImage").
/// </summary>
public abstract class DragsHandlerBase : MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler {

	GameObject draggingImage;

	/// <summary>
	/// The level's root object; its child "Canvas" is the canvas the drop targets set back.
	/// </summary>
	protected abstract string LevelName { get; }

	/// <summary>
	/// True on begin drag, false on end drag: the variant sets its itemBeingDragged to the image
	/// (or null) and the flags of the image's tag.
	/// </summary>
	protected abstract void Dragging (GameObject image, bool value);

	/// <summary>
	/// True each time the pointer moves during the drag, false on end drag.
	/// </summary>
	protected virtual void Moving (string tag, bool value) {
	}

	public void OnBeginDrag (PointerEventData eventData)
	{
		if (!enabled)
			return;
		for (int i = 0; i < transform.childCount; i++) {
			if (transform.GetChild (i).name.Contains ("Dragging"))
				draggingImage = transform.GetChild (i).gameObject;
		}
		draggingImage.SetActive (true);
		LevelCanvas (LevelName).renderMode = RenderMode.ScreenSpaceOverlay;
		Dragging (draggingImage, true);
	}

	public void OnDrag (PointerEventData eventData)
	{
		if (draggingImage == null)
			return;
		draggingImage.transform.position = Input.mousePosition;
		Moving (draggingImage.tag, true);
	}

	public void OnEndDrag (PointerEventData eventData)
	{
		if (draggingImage == null)
			return;
		draggingImage.SetActive (false);
		LevelCanvas (LevelName).renderMode = RenderMode.ScreenSpaceCamera;
		Moving (draggingImage.tag, false);
		Dragging (draggingImage, false);
		draggingImage = null;
	}

	/// <summary>
	/// The canvas of the level object named levelName (it must be active).
	/// </summary>
	public static Canvas LevelCanvas (string levelName)
	{
		return GameObject.Find (levelName).transform.Find ("Canvas").GetComponent<Canvas> ();
	}

	/// <summary>
	/// What a drop target does with the dragged image: hides it and puts it back at the position
	/// saved under positionKey as Vector3 text, "(x, y, z)".
	/// </summary>
	public static void SendBack (GameObject image, string positionKey)
	{
		string[] temp = PlayerPrefs.GetString (positionKey).Trim ('(', ')').Split (',');
		image.SetActive (false);
		image.transform.position = new Vector3 (float.Parse (temp [0], CultureInfo.InvariantCulture), float.Parse (temp [1], CultureInfo.InvariantCulture), float.Parse (temp [2], CultureInfo.InvariantCulture));
	}

	/// <summary>
	/// A tool's hint arrows, one a spot from firstId on: begin drag (value true) shows through start
	/// the arrow of each spot still to do, end drag hides them all through stop. The level hides
	/// each arrow itself as its spot is done.
	/// </summary>
	protected static void Hints (bool value, int firstId, bool[] toDo, System.Action<int> start, System.Action<int> stop)
	{
		for (int i = 0; i < toDo.Length; i++) {
			if (!value)
				stop (firstId + i);
			else if (toDo [i])
				start (firstId + i);
		}
	}

	/// <summary>
	/// Whether each spot at the paths under parent is still shown, that is, still to do.
	/// </summary>
	protected static bool[] Shown (GameObject parent, params string[] paths)
	{
		return System.Array.ConvertAll (paths, path => parent.transform.Find (path).gameObject.activeSelf);
	}

	protected static void SetPref (string key, bool value)
	{
		PlayerPrefs.SetString (key, value ? "true" : "false");
	}
}
