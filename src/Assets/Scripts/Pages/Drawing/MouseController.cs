/*
 * Turns touch pointers from DrawingSheet.TouchReporter into pan, pinch-zoom and tap-to-draw on the
 * board that this component's transform moves. Each event first drops pointers that lie outside
 * the starting background bounds. One pointer then drives a grab-and-drag pan, or a tap on
 * release. Two pointers drive a pinch that scales the board between 1 and 2. BoardCenter holds the
 * proposed position and scale, and CheckBoundsX/CheckBoundsY read BoardAnchorTop/BoardAnchorBottom
 * to clamp the real transform. InitController records the starting bounds that filtering and
 * clamping depend on.
 */
using System;
using Assets.FenvilorLib.Unity3D.Input;
using System.Collections.Generic;
using Assets.FenvilorLib.Unity3D.Layout;
using UnityEngine;

namespace Assets.Scripts.Pages.Drawing
{
	public class MouseController : MonoBehaviour
	{
		private const string MouseScrollWheelString = "Mouse ScrollWheel";
		/// <summary>
		/// Used as both width and height of the UIPanel clip region set in InitController.
		/// </summary>
		private const int ClipSizeMagic = 8000;

		/// <summary>
		/// Divisor from pinch distance change in pixels to scale change: fingers moving 300 pixels
		/// further apart add 1 to the scale.
		/// </summary>
		private const int ZoomingScaleSpeedMagic = 300;
		/// <summary>
		/// Divisor that sets how fast an out-of-bounds zoom pulls the board back toward its start
		/// position.
		/// </summary>
		private const int ZoomingCentricitySpeedMagic = 25;
		/// <summary>
		/// Pixels a single touch must move away from its down point before it counts as a drag and
		/// no longer as a tap.
		/// </summary>
		private const int DrawingSensity = 30;
		/// <summary>
		/// Taken off the background texture size before halving it to get the half-extent of the
		/// drawing area.
		/// </summary>
		private const int DrawingAreaBackgroundOffset = 100;

		/// <summary>
		/// Smallest change in finger distance, in pixels, that SingleActionMove's counterpart
		/// MultipleActionMove applies as zoom.
		/// </summary>
		private const float ZoomSensitiveDelta = 0.1f;

		public UITexture Background;
		public Transform BoardAnchorTop;
		public Transform BoardAnchorBottom;
		public Transform BoardCenter;
		public Transform MainBackground;
		public BoxCollider ScreenShotArea;
		public DrawingSheet DrawingSheet;
		
		/// <summary>
		/// Set by any pan or pinch; while true, a single-touch release clears it instead of
		/// drawing.
		/// </summary>
		public bool Dragging;
		/// <summary>
		/// When true, every touch event is ignored.
		/// </summary>
		public bool RestrictToDraw;

		/// <summary>
		/// Ids of the two pinch pointers; FilterPointers keeps them even outside the bounds so a
		/// pinch isn't cut off when a finger wanders out.
		/// </summary>
		private readonly List<int> _immunityTouchesId = new List<int>();

		private bool _zooming;
		/// <summary>
		/// Limits the analytics log to one zoom event per pinch; MultipleActionUp clears it.
		/// </summary>
		private bool _zoomSended;
		
		private Vector3 _dragDistanceBegin;
		/// <summary>
		/// World offset from the touched point to the board position, taken at touch down, so the
		/// grabbed spot stays under the finger while panning.
		/// </summary>
		private Vector3 _dragDistanceEnd;
		/// <summary>
		/// Starting background corners in world and screen space; they are captured once and set
		/// the limits for filtering and clamping.
		/// </summary>
		private Vector3 _startBackgroundTopRight;
		private Vector3 _startBackgroundTopRightScreen;
		private Vector3 _startBackgroundBottomLeft;
		private Vector3 _startBackgroundBottomLeftScreen;
		private Vector3 _startPosition;

		private Transform _transform;
		private float _zoomDistanceBegin;
		private float _zoomDistanceEnd;
		private float _backgroundWorldWidth;
		private float _backgroundWorldHeight;
		
		
		private void Awake()
		{
			_transform = transform;
		}

		private void OnEnable()
		{
			DrawingSheet.TouchReporter.Manipulated += OnTouchManipulated;
		}

		private void OnDisable()
		{
			DrawingSheet.TouchReporter.Manipulated -= OnTouchManipulated;
		}

		private void OnTouchManipulated(object sender, List<Pointer> pointers)
		{
			// The filter removes entries from the list passed in, so the caller's list shrinks
			// too.
			pointers = FilterPointers(pointers);
			if (!RestrictToDraw)
			{
				if (pointers.Count == 1)
				{
					
					// Dropping to one pointer ends any pinch, so a later pinch takes a fresh
					// baseline distance.
					_zooming = false;
					if(pointers[0].Action == PointerActionEnum.Up)
					{
						SingleActionUp(pointers);
					}
					else if (pointers[0].Action == PointerActionEnum.Down)
					{
						// Up and Down are handled first; Move is a separate check.
						SingleActionDown(pointers);
					}
					if (pointers[0].Action == PointerActionEnum.Move && !_zooming)
					{
						SingleActionMove(pointers);
					}

				}
				else if (pointers.Count == 2)
				{
					// Set so that lifting fingers after a pinch is not taken as a tap.
					Dragging = true;
					if (!_zooming)
					{
						_zoomDistanceBegin = Vector2.Distance(pointers[0].Position, pointers[1].Position);
						_immunityTouchesId.Clear();
						_immunityTouchesId.Add(pointers[0].Id);
						_immunityTouchesId.Add(pointers[1].Id);
						_zooming = true;
					}
					if (pointers[0].Action == PointerActionEnum.Move || pointers[1].Action == PointerActionEnum.Move)
					{
						MultipleActionMove(pointers);
					}
					// Either finger lifting ends the pinch and clears the immunity list.
					if (pointers[0].Action == PointerActionEnum.Up || pointers[1].Action == PointerActionEnum.Up)
					{
						MultipleActionUp();
						_immunityTouchesId.Clear();
					}
				}
			}
		}

		private List<Pointer> FilterPointers(List<Pointer> pointers)
		{
			// Each pointer is converted to world space and checked against the corners captured in
			// InitController; the index steps back after a removal so the next element, which has
			// shifted down, is not skipped.
			for (int i = 0; i < pointers.Count; i++)
			{
				Vector3 pointWorldCoords = Camera.main.ScreenToWorldPoint(pointers[i].Position);
				if (pointWorldCoords.x > _startBackgroundTopRight.x
					|| pointWorldCoords.y > _startBackgroundTopRight.y
					|| pointWorldCoords.x < _startBackgroundBottomLeft.x
					|| pointWorldCoords.y < _startBackgroundBottomLeft.y)
				{
					if (_immunityTouchesId.Contains(pointers[i].Id) == false)
					{
						pointers.Remove(pointers[i]);
						i--;
					}
				}
			}
			return pointers;
		}

		/// <summary>
		/// Once the finger has gone more than DrawingSensity pixels from its down point, the
		/// gesture becomes a drag. Panning happens only while zoomed: the target is the finger's
		/// world point plus the grab offset. It goes to BoardCenter first, and each axis is copied
		/// to the real transform only if that axis's bounds check passes. Otherwise the check
		/// clamps the transform itself.
		/// </summary>
		private void SingleActionMove(IList<Pointer> pointers)
		{
			Vector3 dragDistanceCurrent = new Vector3(pointers[0].Position.x, pointers[0].Position.y, 0);
			if (Vector3.Distance(_dragDistanceBegin, dragDistanceCurrent) > DrawingSensity)
			{
				Dragging = true;
			}
			
			if (_transform.localScale != Vector3.one)
			{
				var positionInWorld = Camera.main.ScreenToWorldPoint(dragDistanceCurrent) + _dragDistanceEnd;

				if (BoardCenter.position != positionInWorld)
				{
					BoardCenter.position = positionInWorld;
					if (CheckBoundsX())
					{
						_transform.position = new Vector3(BoardCenter.position.x, _transform.position.y);
					}
					if (CheckBoundsY())
					{
						_transform.position = new Vector3(_transform.position.x, BoardCenter.position.y);
					}
				}
			}
		}
		
		private void SingleActionDown(IList<Pointer> pointers)
		{
			// Uses the board's z so the screen-to-world conversion below sits at the board's
			// depth.
			_dragDistanceBegin = new Vector3(pointers[0].Position.x, pointers[0].Position.y, _transform.position.z);
			_dragDistanceEnd = _transform.position - Camera.main.ScreenToWorldPoint(
				new Vector3(pointers[0].Position.x, pointers[0].Position.y, _transform.position.z)
			);
		}

		/// <summary>
		/// Clamps first, then treats a release without dragging as a tap. The tap casts a ray from
		/// the touch point along +z for up to 1000 units, and only a hit on the ScreenShotArea
		/// collider forwards the screen position to DrawingSheet.
		/// </summary>
		private void SingleActionUp(IList<Pointer> pointers)
		{
			CheckBoundsX();
			CheckBoundsY();

			if (!Dragging)
			{
				RaycastHit hit;
				var ray = new Ray(Camera.main.ScreenToWorldPoint(new Vector3(pointers[0].Position.x, pointers[0].Position.y, -1)), Vector3.forward);
				if (Physics.Raycast(ray, out hit, 1000) && hit.collider.Equals(ScreenShotArea))
				{
					DrawingSheet.ProceedMousePosition(pointers[0].Position);
				}
			}
			else
			{
				Dragging = false;
			}
			// Clears any pinch state and syncs BoardCenter back to the real transform, so the next
			// proposal starts from where the board actually is.
			_zooming = false;
			_zoomDistanceBegin = _zoomDistanceEnd;
			BoardCenter.position = _transform.position;
			BoardCenter.localScale = _transform.localScale;

			// -1 clears the sheet's active cell after every single-touch release.
			DrawingSheet.ActiveCellIndexH = -1;
			DrawingSheet.ActiveCellIndexV = -1;
		}
		
		/// <summary>
		/// Dragging stays true, so the remaining finger's release only clears it and does not draw.
		/// </summary>
		private void MultipleActionUp()
		{
			Dragging = true;
			_zoomSended = false;
			_zoomDistanceBegin = _zoomDistanceEnd;
		}

		/// <summary>
		/// A negative delta means the fingers moved apart: distance 200 to 260 gives -60, which
		/// SetSheetScale turns into a scale increase of 60 / 300 = 0.2. The baseline is moved to
		/// the new distance on every event, so each call applies only the change since the last
		/// one. ZoomIn or ZoomOut is logged through FlurryAgent at most once per pinch.
		/// </summary>
		private void MultipleActionMove(IList<Pointer> pointers)
		{
			_zoomDistanceEnd = Vector2.Distance(pointers[0].Position, pointers[1].Position);
			float deltaZoom = _zoomDistanceBegin - _zoomDistanceEnd;
			if (Math.Abs(deltaZoom) > ZoomSensitiveDelta)
			{
				if (deltaZoom < 0)
				{
					if (!_zoomSended)
					{
						FlurryAgent.Instance.logEvent("ZoomIn");
						_zoomSended = true;
					}
				}
				else
				{
					if (!_zoomSended)
					{
						FlurryAgent.Instance.logEvent("ZoomOut");
						_zoomSended = true;
					}
				}
				   SetSheetScale(new Vector2(deltaZoom, deltaZoom));
			}
			_zoomDistanceBegin = _zoomDistanceEnd;
		}
		
		/// <summary>
		/// Returns false and snaps the x position when the top anchor has gone left of the starting
		/// top-right, or the bottom anchor has gone right of the starting bottom-left. The snapped
		/// screen x is the starting corner moved inward by the half-width times BoardCenter's
		/// scale. Snapping also sets z to 0.
		/// </summary>
		private bool CheckBoundsX()
		{
			var topAnchorPosition = BoardAnchorTop.position;
			var botAnchorPosition = BoardAnchorBottom.position;
			
			if (topAnchorPosition.x < _startBackgroundTopRight.x)
			{
				_transform.position = new Vector3(Camera.main.ScreenToWorldPoint(
					new Vector3(_startBackgroundTopRightScreen.x - (_backgroundWorldWidth * BoardCenter.localScale.x), 0)).x
					, _transform.position.y, 0);
				return false;
			}
			if (botAnchorPosition.x > _startBackgroundBottomLeft.x)
			{
				_transform.position = new Vector3(Camera.main.ScreenToWorldPoint(
					new Vector3(_startBackgroundBottomLeftScreen.x + (_backgroundWorldWidth * BoardCenter.localScale.x), 0)).x
					, _transform.position.y, 0);
				return false;
			}
			return true;
		}
		
		/// <summary>
		/// Same rule as CheckBoundsX on the y axis, using the half-height.
		/// </summary>
		private bool CheckBoundsY()
		{
			var topAnchorPosition = BoardAnchorTop.position;
			var botAnchorPosition = BoardAnchorBottom.position;
			if (topAnchorPosition.y < _startBackgroundTopRight.y)
			{
				
				_transform.position = new Vector3(_transform.position.x, Camera.main.ScreenToWorldPoint(
					new Vector3(0, _startBackgroundTopRightScreen.y - (_backgroundWorldHeight * BoardCenter.localScale.y))).y
					, 0);
				return false;
			}
			if (botAnchorPosition.y > _startBackgroundBottomLeft.y)
			{
				_transform.position = new Vector3(_transform.position.x, Camera.main.ScreenToWorldPoint(
					new Vector3(0, _startBackgroundBottomLeftScreen.y + (_backgroundWorldHeight * BoardCenter.localScale.y))).y
					, 0);
				return false;
			}
			return true;
		}
		
		/// <summary>
		/// Scales in two passes, each clamped to the range 1 to 2 and each built from the real
		/// transform's current scale. The first pass is a trial on BoardCenter: if it breaks the
		/// bounds, the board is pulled toward its start position by |delta| / 25 / Screen.height.
		/// For a delta of 60 on a 1000-pixel screen, that is t = 0.0024. The real scale is then
		/// applied, clamped again, and copied back to BoardCenter.
		/// </summary>
		private void SetSheetScale(Vector3 newScale)
		{
			var oldScale = _transform.localScale;
			BoardCenter.localScale = new Vector3(
				Mathf.Clamp(oldScale.x - newScale.x / ZoomingScaleSpeedMagic, 1, 2),
				Mathf.Clamp(oldScale.y - newScale.y / ZoomingScaleSpeedMagic, 1, 2),
				1
				);
			
			// Because of ||, CheckBoundsY runs only if CheckBoundsX passes.
			if (!CheckBoundsX() || !CheckBoundsY())
			{
				_transform.position = Vector3.Lerp(_transform.position, _startPosition, 
					Math.Abs(newScale.x/ZoomingCentricitySpeedMagic/Screen.height));
			}

			oldScale = _transform.localScale;
			_transform.localScale = new Vector3(
				Mathf.Clamp(oldScale.x - newScale.x / ZoomingScaleSpeedMagic, 1, 2),
				Mathf.Clamp(oldScale.y - newScale.y / ZoomingScaleSpeedMagic, 1, 2),
				1
				);

			CheckBoundsX();
			CheckBoundsY();
			BoardCenter.localScale = _transform.localScale;
		}

		/// <summary>
		/// Must run before touches are handled, because the filter and the bounds checks compare
		/// against the corners it captures. A zero vector counts as "not yet captured", so the
		/// start position and corners are kept from the first call. They are taken again only while
		/// they are still zero.
		/// </summary>
		public void InitController()
		{
			if (_startPosition == Vector3.zero)
			{
				_startPosition = _transform.position;
			}
			GetComponent<UIPanel>().baseClipRegion = new Vector4(0, 0, ClipSizeMagic, ClipSizeMagic);
			Dragging = false;
			
			// For example, a background 1100 wide with a scale of 1 gives (1100 - 100) / 2 = 500.
			_backgroundWorldWidth = (Background.width - DrawingAreaBackgroundOffset) / 2.0f * MainBackground.localScale.x;
			_backgroundWorldHeight = (Background.height - DrawingAreaBackgroundOffset) / 2.0f * MainBackground.localScale.y;
			
			var boardScreenPosition = Camera.main.WorldToScreenPoint(_transform.position);
			var backPosition = new Vector3(_backgroundWorldWidth, _backgroundWorldHeight);
			
			// The anchors are placed the half-extents away from the board's screen position,
			// above-right and below-left.
			BoardAnchorTop.position = Camera.main.ScreenToWorldPoint(boardScreenPosition + backPosition);
			BoardAnchorBottom.position = Camera.main.ScreenToWorldPoint(boardScreenPosition - backPosition);
			
			if (_startBackgroundTopRight == Vector3.zero)
			{
				_startBackgroundTopRight = BoardAnchorTop.position;
				_startBackgroundTopRightScreen = Camera.main.WorldToScreenPoint(_startBackgroundTopRight);
			}
			if (_startBackgroundBottomLeft == Vector3.zero)
			{
				_startBackgroundBottomLeft = BoardAnchorBottom.position;
				_startBackgroundBottomLeftScreen = Camera.main.WorldToScreenPoint(_startBackgroundBottomLeft);
			}

			CheckBoundsX();
			CheckBoundsY();
		}

		/// <summary>
		/// Restores the start position and a scale of 1. Dragging is set, so the next single-touch
		/// release only clears the flag instead of drawing.
		/// </summary>
		public void ResetSheetPosition()
		{
			if (_startPosition != Vector3.zero)
			{
				_transform.position = _startPosition;
				BoardCenter.position = _startPosition;
			}
			_transform.localScale = Vector3.one;
			BoardCenter.localScale = Vector3.one;
		    Dragging = true;
		}
	}
}
