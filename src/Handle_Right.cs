/*
 * Mirrors the left handle for steering right. While the pointer is held, each frame lowers the
 * shared PlayerPrefs "Rotation" value by one degree and sets it as the z rotation of all ten cars
 * and their handle bodies. It also pushes each car right with its own impulse. Pointer events only
 * flip a flag; Update does the work.
 */
using UnityEngine;
using UnityEngine.EventSystems;


public class Handle_Right : MonoBehaviour ,IPointerDownHandler ,IPointerUpHandler
{

    public Rigidbody2D SmallCar;
    public Rigidbody2D NormalCar;
    public Rigidbody2D Benz;
    public Rigidbody2D BMW;
    public Rigidbody2D Bugatti;
    public Rigidbody2D Lamborghini;
    public Rigidbody2D Motorcycle;
    public Rigidbody2D F1;
    public Rigidbody2D F1_Rainbow;
    public Rigidbody2D Nokcha;

    public Rigidbody2D SmallCar_Handle;
    public Rigidbody2D NormalCar_Handle;
    public Rigidbody2D Benz_Handle;
    public Rigidbody2D BMW_Handle;
    public Rigidbody2D Bugatti_Handle;
    public Rigidbody2D Lamborghini_Handle;
    public Rigidbody2D Motorcycle_Handle;
    public Rigidbody2D F1_Handle;
    public Rigidbody2D F1_Rainbow_Handle;
    public Rigidbody2D Nokcha_Handle;

    /// <summary>
    /// True only between pointer down and pointer up; Update does nothing while it is false.
    /// </summary>
    private bool Check;
    /// <summary>
    /// A scratch copy: the stored key is the shared value both handles read and write each frame.
    /// </summary>
    private int Rotation;
    private void Awake()
    {
        // Resets the shared angle to zero at load, matching the reset in Handle_Left.
        PlayerPrefs.SetInt("Rotation", 0);
    }
    public void OnPointerDown(PointerEventData eventData)
    {
        Check = true;
       
    }
    public void OnPointerUp(PointerEventData eventData)
    {
        Check = false;
    }
    void Update()
    {
        // The test runs before the decrement, so the lowest reachable value is -31. At -30 the
        // value passes, becomes -31, and further frames stop. Since both handles share the key,
        // pressing right after a full left turn counts down from 31 through zero toward -31.
        if(Check == true && PlayerPrefs.GetInt("Rotation")>= -30)
        {
            // Re-read every frame so any change made by the left handle since the last frame is
            // included.
            Rotation = PlayerPrefs.GetInt("Rotation");
            Rotation -= 1;
            PlayerPrefs.SetInt("Rotation", Rotation);
            // Setting the transform directly turns each body instantly to the shared angle, not by
            // torque.
            SmallCar.transform.rotation = Quaternion.Euler(0, 0, Rotation);
            SmallCar_Handle.transform.rotation = Quaternion.Euler(0, 0, Rotation);
            // The impulse is applied once per held frame, so a longer press or a higher frame rate
            // gives a larger total push. The factors match the left handle (0.12 to 0.25), so the
            // steering is symmetric.
            SmallCar.AddForce(Vector2.right*0.12f,ForceMode2D.Impulse);

            NormalCar.transform.rotation = Quaternion.Euler(0, 0, Rotation);
            NormalCar_Handle.transform.rotation = Quaternion.Euler(0, 0, Rotation);
            NormalCar.AddForce(Vector2.right * 0.14f, ForceMode2D.Impulse);

            Benz.transform.rotation = Quaternion.Euler(0, 0, Rotation);
            Benz_Handle.transform.rotation = Quaternion.Euler(0, 0, Rotation);
            Benz.AddForce(Vector2.right * 0.16f, ForceMode2D.Impulse);

            BMW.transform.rotation = Quaternion.Euler(0, 0, Rotation);
            BMW_Handle.transform.rotation = Quaternion.Euler(0, 0, Rotation);
            BMW.AddForce(Vector2.right * 0.16f, ForceMode2D.Impulse);

            Bugatti.transform.rotation = Quaternion.Euler(0, 0, Rotation);
            Bugatti_Handle.transform.rotation = Quaternion.Euler(0, 0, Rotation);
            Bugatti.AddForce(Vector2.right * 0.16f, ForceMode2D.Impulse);

            Lamborghini.transform.rotation = Quaternion.Euler(0, 0, Rotation);
            Lamborghini_Handle.transform.rotation = Quaternion.Euler(0, 0, Rotation);
            Lamborghini.AddForce(Vector2.right * 0.16f, ForceMode2D.Impulse);

            Motorcycle.transform.rotation = Quaternion.Euler(0, 0, Rotation);
            Motorcycle_Handle.transform.rotation = Quaternion.Euler(0, 0, Rotation);
            Motorcycle.AddForce(Vector2.right * 0.25f, ForceMode2D.Impulse);

            F1.transform.rotation = Quaternion.Euler(0, 0, Rotation);
            F1_Handle.transform.rotation = Quaternion.Euler(0, 0, Rotation);
            F1.AddForce(Vector2.right * 0.2f, ForceMode2D.Impulse);

            F1_Rainbow.transform.rotation = Quaternion.Euler(0, 0, Rotation);
            F1_Rainbow_Handle.transform.rotation = Quaternion.Euler(0, 0, Rotation);
            F1_Rainbow.AddForce(Vector2.right * 0.2f, ForceMode2D.Impulse);

            Nokcha.transform.rotation = Quaternion.Euler(0, 0, Rotation);
            Nokcha_Handle.transform.rotation = Quaternion.Euler(0, 0, Rotation);
            Nokcha.AddForce(Vector2.right * 0.25f, ForceMode2D.Impulse);
        }
      

    }




}
