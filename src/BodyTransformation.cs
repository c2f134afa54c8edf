/*
 * Makes one body part follow the vertical position of a main part every frame. The main part's
 * local y becomes a 0–1 fraction of the range stored in its MainPartStats. That fraction is then
 * mapped onto this object's own minValue.y to maxValue.y range and applied as its local y
 * position, its y scale, or its y scale in reverse, depending on typeOfValue. The x and z values
 * are kept.
 */
using UnityEngine;

public class BodyTransformation : MonoBehaviour
{
    /// <summary>
    /// This must be exactly "Position", "Scale" or "ReverseScale"; any other value leaves the
    /// transform untouched.
    /// </summary>
    public string typeOfValue;
    public Vector3 minValue;
    public Vector3 maxValue;
    public Transform mainTransform;
    

    // Update is called once per frame
    void Update()
    {
        if (typeOfValue == "Position")
            PositionTr();
        else if (typeOfValue == "Scale")
            ScaleTr();
        else if (typeOfValue == "ReverseScale")
            ReverseScaleTr();

    }
    void PositionTr()
    {
        float y;
        // Example: with a main range of 0 to 2 and the main y at 1.5, the fraction is 0.75. With
        // minValue.y 1 and maxValue.y 3, the result is 1 + 2 × 0.75 = 2.5.
        y = minValue.y + (maxValue.y - minValue.y) * ((mainTransform.localPosition.y - mainTransform.gameObject.GetComponent<MainPartStats>().minValue.y) /
            (mainTransform.gameObject.GetComponent<MainPartStats>().maxValue.y - mainTransform.gameObject.GetComponent<MainPartStats>().minValue.y));
        if (y != transform.localPosition.y)
        {
            transform.localPosition = new Vector3(transform.localPosition.x, y, transform.localPosition.z);
        }
        // This clamps the result when the main part sits outside its stated range, because the
        // mapping itself sets no limit.
        if(transform.localPosition.y > maxValue.y)
        {
            transform.localPosition = new Vector3(transform.localPosition.x, maxValue.y, transform.localPosition.z);
        }
        else if (transform.localPosition.y < minValue.y)
        {
            transform.localPosition = new Vector3(transform.localPosition.x, minValue.y, transform.localPosition.z);
        }
    }
    void ScaleTr()
    {
        float y;
        y = minValue.y + (maxValue.y - minValue.y) * ((mainTransform.localPosition.y - mainTransform.gameObject.GetComponent<MainPartStats>().minValue.y) /
            (mainTransform.gameObject.GetComponent<MainPartStats>().maxValue.y - mainTransform.gameObject.GetComponent<MainPartStats>().minValue.y));
        if (y != transform.localScale.y)
        {
            transform.localScale = new Vector3(transform.localScale.x, y, transform.localScale.z);
        }
        if (transform.localScale.y > maxValue.y)
        {
            transform.localScale = new Vector3(transform.localScale.x, maxValue.y, transform.localScale.z);
        }
        else if (transform.localScale.y < minValue.y)
        {
            transform.localScale = new Vector3(transform.localScale.x, minValue.y, transform.localScale.z);
        }
    }
    void ReverseScaleTr()
    {
        float y;
        // This uses 1 minus the fraction, so the scale shrinks as the main part rises. In the
        // example above, 0.25 gives 1 + 2 × 0.25 = 1.5.
        y = minValue.y + (maxValue.y - minValue.y) * (1-((mainTransform.localPosition.y - mainTransform.gameObject.GetComponent<MainPartStats>().minValue.y) /
            (mainTransform.gameObject.GetComponent<MainPartStats>().maxValue.y - mainTransform.gameObject.GetComponent<MainPartStats>().minValue.y)));
        if (y != transform.localScale.y)
        {
            transform.localScale = new Vector3(transform.localScale.x, y, transform.localScale.z);
        }
        if (transform.localScale.y > maxValue.y)
        {
            transform.localScale = new Vector3(transform.localScale.x, maxValue.y, transform.localScale.z);
        }
        else if (transform.localScale.y < minValue.y)
        {
            transform.localScale = new Vector3(transform.localScale.x, minValue.y, transform.localScale.z);
        }
    }


    
}
