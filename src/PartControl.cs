/*
 * Controls one stacking part. The part slides toward the mirror of its spawn x until a mouse
 * release drops it. DropMe enables physics, updates gameContr's focus, last part, spawn height and
 * score, and clears check. The part then settles for a few seconds, after which the Rigidbody2D is
 * frozen and this component is removed. In the FinalPart state the part drops itself and ends the
 * game.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using System;

public class PartControl : MonoBehaviour
{
    /// <summary>
    /// Starts as the spawn position with x negated; in FinalPart, x flips sign at each arrival.
    /// </summary>
    private Vector2 targetPos;

    public GameController gameContr;

    public bool isLastPart;

    private Transform transform;

    private Rigidbody2D rigidbody2D;

    private bool moving = true;

    public float partSpeed = 10f;

    /// <summary>
    /// True while the part can move and be dropped; DropMe clears it, which starts the settle
    /// timer.
    /// </summary>
    public bool check = true;

    /// <summary>
    /// Seconds between the drop and freezing: 2, or 4 for the last part.
    /// </summary>
    private float timer = 2;
    
    void Start()
    {
        transform = GetComponent<Transform>();

        rigidbody2D = GetComponent<Rigidbody2D>();

        if (isLastPart)
        {
         timer = 4;   
        }

		if (GetComponent<Renderer>())
		{
			// The part sits one sorting order above its own child renderers, and both are offset
			// by gameContr.height.
			GetComponent<Renderer>().sortingOrder = gameContr.height + 3;

			foreach (Transform child in transform)
			{
				if (child.GetComponent<Renderer>())
				{
					child.GetComponent<Renderer>().sortingOrder = gameContr.height + 2;
				}
			}
		}
		else
		{
			foreach (Transform child in transform)
			{
				if (child.GetComponent<Renderer>())
				{
					child.GetComponent<Renderer>().sortingOrder = gameContr.height + 3;
				}
			}
		}

		// Kept off while the part slides; DropMe turns it back on.
		GetComponent<Collider2D>().enabled = false;

		// A part spawned at (3, 5) heads for (-3, 5).
		targetPos = new Vector2(transform.position.x * -1, transform.position.y);
	}

	void Update()
	{
		if (!check)
		{
			if (timer > 0)
			{
				timer -= Time.deltaTime;
			}

			if (timer <= 0)
			{
				// The part freezes where it landed, and only this component is removed, not the
				// GameObject.
				if(!rigidbody2D.isKinematic)
				{
					rigidbody2D.isKinematic = true;
					
					Destroy(this);
				}
			}
		}

		if (gameContr.currentGameState == GameController.GameStates.FinalPart && moving)
		{
			if (transform.position.x != targetPos.x)
			{
				transform.position = Vector2.MoveTowards(transform.position, targetPos, Time.deltaTime * partSpeed);
			}

			if (transform.position.x == targetPos.x)
			{
				// A new random speed from 5 to 11 for the trip back to the other side.
				partSpeed = UnityEngine.Random.Range(5f, 11f);

				targetPos.x *= -1;
			}

			// DropMe sets moving to false, so this block and EndingGame run in a single frame
			// only.
			DropMe();

			gameContr.EndingGame();
		}

		// Parentheses are implied around each && pair, so check is required in both states.
		if (gameContr.currentGameState == GameController.GameStates.GameInProgress && check || gameContr.currentGameState == GameController.GameStates.MainMenu && check)
		{
			if (moving==true)
			{
				if (transform.position.x != targetPos.x)
				{
					transform.position = Vector2.MoveTowards(transform.position, targetPos, Time.deltaTime * partSpeed);
				}

				if (transform.position.x == targetPos.x)
				{
				// The catch covers the case where reading lastGameObject.name throws.
				try
				{
					if(gameObject.name == gameContr.lastGameObject.name)
					{
						gameContr.IncreaseScore(0, 0, 1f, gameObject, false);
					}
				}
				catch
				{
					print("Oops, object already destroyed!");
				}

					// A part that reaches the far side without being dropped is removed.
					Destroy(gameObject);
				}
			}

			// Clicks released over UI elements are ignored, and drops happen only during play.
			if (Input.GetMouseButtonUp(0) && !EventSystem.current.IsPointerOverGameObject() && gameContr.currentGameState == GameController.GameStates.GameInProgress)
				{
					if(gameObject.name == gameContr.lastGameObject.name)
					{
						// Dropping a part with the same name as the previous one ends the game,
						// but the part is still dropped below.
						gameContr.FinalPart(Syladex.Localization.GetString("message_NoRepeat"));
					}
				

				DropMe();
				}
		}
	}

	public void DropMe()
	{
		foreach (Transform child in transform)
		{
			if (child.GetComponent<Animation>())
			{
				child.GetComponent<Animation>().Play();
			}
		}				

		rigidbody2D.isKinematic = false;

			moving = false;
			
			if(GetComponent<Animator>() != null){
    		GetComponent<Animator>().SetBool("isMoving", moving);
    		}

			// The int Range gives -2 to 1, so the x offset is -0.2 to 0.1.
			transform.localPosition = new Vector2(UnityEngine.Random.Range(-2, 2) / 10f, transform.position.y + 1f);

			GetComponent<Collider2D>().enabled = true;

			gameContr.focusedGameObject = null;

			gameContr.lastGameObject = gameObject;

		// The next spawn rises by this part's collider height; a part 0.8 units tall lifts it by
		// 0.8.
		gameContr.spawnPos.y += GetComponent<Collider2D>().bounds.size.y;

				if(!isLastPart)
        		gameContr.IncreaseScore(1, 10, 1f, gameObject, true);

				check = false;

		if (gameContr.currentGameState == GameController.GameStates.GameEnding)
		{
			// Once the game is ending, the component is removed at once instead of after the
			// settle timer.
			Destroy(this);
		}
	}
}
