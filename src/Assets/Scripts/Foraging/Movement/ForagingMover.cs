/*
 * Moves the object one grid cell at a time. Moves come from keyboard axes in Update, from drags on
 * this object, and from OrderMove calls. A move is accepted only along one axis and only when a
 * tile exists at the destination; otherwise InvalidMovement is raised. canMove blocks new moves
 * while a coroutine glides to the target tile. MovedToTile is raised on arrival with that tile,
 * and once in Start for the starting tile. Tiles are found by a point raycast on the "Map" layer.
 */
using Vellezo.Dorvevan.Foraging.CustomEventArgs;
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Vellezo.Dorvevan.Foraging.Movement
{
    /// <summary>
    /// Moves the player or other game entities across the foraging map.
    /// </summary>
    [RequireComponent(typeof(Rigidbody2D))]
    public class ForagingMover : MonoBehaviour, IDragHandler, IEndDragHandler
    {
        public event EventHandler InvalidMovement;
        public event EventHandler<ForageMovementEventArgs> MovedToTile;

        [Header("Movement metrics")]
        [SerializeField]
        [Tooltip("Real time of a move in seconds")]
        private float moveTime;
        [SerializeField]
        private float dragResistance;

        private float inverseMoveTime;
        private bool canMove;
        private bool canDrag;
        private Rigidbody2D rb2D;

        private void Awake()
        {
            // Used as a speed in units per second. With moveTime 0.5 the speed is 2, so a one-cell
            // move takes half a second.
            inverseMoveTime = 1f / moveTime;
            rb2D = GetComponent<Rigidbody2D>();
            canMove = true;
            canDrag = true;
        }

        private void Start()
        {
            // Raised in Start, after every Awake in the scene has run, so tiles created during
            // Map's Awake are in place for the lookup.
            MovedToTile?.Invoke(this, new ForageMovementEventArgs(FindTileInPosition(transform.position)));
        }

        public void OnEndDrag(PointerEventData eventData)
        {
            // canDrag is re-armed only when the drag ends, so one drag gesture makes at most one
            // move.
            canDrag = true;
        }

        public void OnDrag(PointerEventData eventData)
        {
            if (canMove && canDrag)
            {
                // Compares this frame's delta to dragResistance. With delta (12, 3) and resistance
                // 10, only x passes; normalized x is about 0.97, which rounds to 1, giving Move(1,
                // 0). Delta (12, 11) passes on both axes and rounds to (1, 1), which Move rejects
                // as diagonal after canDrag is already cleared.
                bool isEnoughX = IsDragAxisEnough(eventData.delta.x);
                bool isEnoughY = IsDragAxisEnough(eventData.delta.y);

                if (isEnoughX || isEnoughY)
                {
                    canDrag = false;
                    Move(isEnoughX ? Mathf.RoundToInt(eventData.delta.normalized.x) : 0, isEnoughY ? Mathf.RoundToInt(eventData.delta.normalized.y) : 0);
                }
            }
        }

        public void OrderMove(int xDir, int yDir)
        {
            if (canMove)
            {
                Debug.Log(xDir + " NORM " + yDir);
                Move(xDir, yDir);
            }
        }

        public Tile GetCurrentTile()
        {
            return FindTileInPosition(transform.position);
        }

        private void Update()
        {
            // The timeScale check stops keyboard moves while time is stopped; drags and OrderMove
            // do not check it.
            if (canMove && Time.timeScale > 0)
            {
                // Raw axes give -1, 0 or 1. Holding two keys at once gives a diagonal, which Move
                // ignores.
                int xDir = (int)Input.GetAxisRaw("Horizontal");
                int yDir = (int)Input.GetAxisRaw("Vertical");

                if (xDir != 0 || yDir != 0)
                {
                    Move(xDir, yDir);
                }
            }
        }

        private void Move(int xDir, int yDir)
        {
            // A diagonal request returns before canMove is touched, so it raises no event and does
            // not block later moves.
            if (xDir != 0 && yDir != 0)
            {
                return;
            }

            // Cleared before the lookup so no second move can start; the invalid branch sets it
            // back.
            canMove = false;

            Vector2 readyPosition = transform.position;
            Vector2 destination = readyPosition + new Vector2(xDir, yDir);

            Tile destinationTile = FindTileInPosition(destination);

            if (destinationTile != null)
            {
                StartCoroutine(SmoothMovement(destinationTile));
            }
            else
            {
                InvalidMovement?.Invoke(this, null);
                canMove = true;
            }
        }

        private Tile FindTileInPosition(Vector2 position)
        {
            // A zero direction and distance make this a point query at position, limited by the
            // layer mask bit for "Map".
            RaycastHit2D hit = Physics2D.Raycast(position, Vector2.zero, 0, 1 << LayerMask.NameToLayer("Map"));
            // Null when nothing on that layer is at the position, which Move treats as an invalid
            // destination.
            return hit.collider?.GetComponent<Tile>();
        }

        private bool IsDragAxisEnough(float axisDrag)
        {
            if (Mathf.Abs(axisDrag) > dragResistance)
            {
                return true;
            }
            return false;
        }

        private IEnumerator SmoothMovement(Tile tile)
        {
            Vector3 end = tile.transform.position;
            float sqrRemainingDistance = (transform.position - end).sqrMagnitude;

            // Each frame moves at most inverseMoveTime * deltaTime. MoveTowards lands exactly on
            // the end point, so the squared distance reaches zero and the loop ends.
            while (sqrRemainingDistance > float.Epsilon)
            {
                Vector3 newPosition = Vector3.MoveTowards(transform.position, end, inverseMoveTime * Time.deltaTime);
                transform.position = newPosition;
                sqrRemainingDistance = (transform.position - end).sqrMagnitude;

                yield return null;
            }

            // The event fires before canMove is restored, so handlers run before any new move can
            // begin.
            MovedToTile?.Invoke(this, new ForageMovementEventArgs(tile));
            canMove = true;
        }
    }
}
