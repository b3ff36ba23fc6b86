/*
 * Scrolls a horizontal character strip so a chosen item sits centred, easing there over 0.2
 * seconds. MoveToCenter maps an item name such as "Item (3)" to a target x, then runs the MoveTo
 * coroutine unless a drag is in progress. The drag handlers share the isDragging flag through the
 * static instance, holding it for 0.25 seconds after a drag ends.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;


public class AlignCenter : MonoBehaviour ,IDragHandler,IBeginDragHandler,IEndDragHandler
{
    public static AlignCenter instance;
    public RectTransform characterContainer;

    float prevPos, currPos;
    private float perBallMove = 300f;
   
    private float startingPos = 1950f;
    public bool isDragging;

    void Awake()
    {
        // The first instance to wake keeps the static slot; later ones leave it as is.
        instance = instance == null ? this : instance;
    }

    void Start()
    {
        prevPos = characterContainer.anchoredPosition.x;
    }
    private void AutoMoveToCenter()
    {
        currPos = characterContainer.anchoredPosition.x;
        if (prevPos == currPos)
        {
            MoveToCenter(PurchaseScene.instance.currentCharacter.name);
        }
        prevPos = currPos;
    }
    public void MoveToCenter(string itemName)
    {
        Vector2 calculatedPos = GetCalculatedPos(itemName);
        // While the user drags, no snap starts, so the coroutine never fights the finger.
        if (!isDragging)
        {
            StartCoroutine(MoveTo(characterContainer, calculatedPos, 0.2f));
        }
    }

    /// <summary>
    /// Example: "Item (3)" gives child 2, so x = 1950 - 2 * 300 = 1350; y keeps its current value.
    /// </summary>
    Vector2 GetCalculatedPos(string itemName)
    {
        int childNumber = ItemNameToNumber(itemName);
        Vector2 calculatedPos = characterContainer.anchoredPosition;
        calculatedPos.x = startingPos - (childNumber * perBallMove);
        return calculatedPos;

    }

    int ItemNameToNumber(string input)
    {
        // Trim strips only the listed characters from both ends, leaving the digits; a name
        // without a number makes int.Parse throw.
        char[] charsToTrim = new char[] { 'I', 't', 'e', 'm', ')', ' ', '(' };
        input = input.Trim(charsToTrim);
        input = input.Trim();
        return (int.Parse(input) - 1);
    }



    IEnumerator MoveTo(RectTransform rect, Vector2 position, float duration)
    {
        Vector3 startPosition = rect.anchoredPosition;
        float t = 0;
        // Vector2.Lerp clamps t to 1, so the last frame lands exactly on the target even if t
        // overshoots.
        while (t < 1)
        {
            t += Time.deltaTime / duration;
            rect.anchoredPosition = Vector2.Lerp(startPosition, position, t);
            yield return null;
        }
    }

    #region IDrag Interface
    public void OnDrag(PointerEventData eventData)
    {

    }

    public void OnBeginDrag(PointerEventData eventData)
    {
        instance.isDragging = true;
    }

    public void OnEndDrag(PointerEventData eventData)
    {
        StartCoroutine(WaitAndReleaseLock());
    }

    /// <summary>
    /// The lock stays for 0.25 seconds after release, so a snap requested straight after a drag is
    /// skipped.
    /// </summary>
    IEnumerator WaitAndReleaseLock()
    {
        yield return new WaitForSeconds(0.25f);
        instance.isDragging = false;
    }

    #endregion
}
