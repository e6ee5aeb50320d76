/*
 * MenuNavWindow groups a set of MenuNavButtons, tracks which one is current and builds the
 * neighbour links used for directional navigation. MakeButtonsConnections divides the window
 * bounds into a 3x3 grid around each button and records which buttons' centres fall in each cell.
 * For buttons with no links, it also asks the button for its nearest neighbour in each of the four
 * directions. At run time MenuNavManager calls Activate and then MoveSelection, and passes the
 * returned button to its own SelectButton. Awake fills buttonsList and defaultButton when they are
 * left unset.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System.Linq;

	public class MenuNavWindow : MonoBehaviour {

		private class ConnectionHelper {
			public List<MenuNavButton> ButtonsInArea { get; set; }
		}

		[HideInInspector]
		public WindowType windowType = WindowType.NONE;
		
		[SerializeField]
		public MenuNavButton defaultButton;
		
		[SerializeField]
		public MenuNavButton currentButton;
		
		public List<MenuNavButton> buttonsList = new List<MenuNavButton>();
		
		private Bounds _windowBounds;
		
		/// <summary>
		/// The bounds are recomputed on every read, so each call to CalculateAreasAroundButtons
		/// recalculates them once per button.
		/// </summary>
		public Bounds WindowBounds {
			get {
				CalculateWindowBounds();
				return _windowBounds;
			}
		}
		
		
		
		void Awake() {
			
			if (windowType == WindowType.NONE) {
				Debug.LogError("[ERROR] : Window Type set to: NONE! Please set Window Type.");
			}
			
			// Children are collected only when the list is empty, so a list assigned in the
			// inspector takes precedence.
			if (buttonsList.Count == 0) {			
				//Get buttons
				GetComponentsInChildren<MenuNavButton>(buttonsList);
				
			}
			
			if (defaultButton == null && buttonsList.Count > 0) {				
				//first button is default now
				defaultButton = buttonsList[0];
			}
			
			if (defaultButton == null) { 
				Debug.Log("[ERROR] : Default Button not assigned!",this);		
			}
			
			
			// If the window has no buttons, defaultButton is null here and currentButton stays
			// null too.
			if (currentButton == null) {				
				currentButton = defaultButton;
				Debug.LogWarning("[WARNING] : Current button not assigned. Useing Default Button!");
			}
		}
		
		public void Activate() {
			//window activated, so current button is default
			currentButton = defaultButton; 
		}
		
		/// <summary>
		/// currentButton must be set before this is called. The current button is returned whether
		/// or not it moved. For example, with no UP neighbour, nextButton is null, isChanged stays
		/// false and the same button comes back.
		/// </summary>
		public MenuNavButton MoveSelection( MenuDirection dir , out bool isChanged ) {

			isChanged = false;
			
			MenuNavButton nextButton = currentButton.GetButtonFromDirection(dir);
			
			if (nextButton != null) {
				isChanged = true;
				currentButton = nextButton;
			}

			return currentButton;
		}
		
		
		public bool MakeButtonsConnections() {
			
			if (buttonsList.Count == 0) {
				//buttons were not defined, so collect all of them in window
				GetComponentsInChildren<MenuNavButton>(buttonsList);
			}
			
			if (buttonsList.Count == 0) {
				Debug.LogWarning("NO BUTTONS IN WINDOW \"" + name + "\".");
				return false;
			}
			
			//for every button in window
			foreach (var btn in buttonsList) {
			
				// Clearing first stops repeated calls from appending. Inserting into the emptied
				// list at i keeps each area's index equal to its grid cell.
				btn.areasAroundButton.Clear(); 		

				var areas = CalculateAreasAroundButtons(btn);
				
				for (var i = 0; i < areas.Length; ++i) {
					
					var area = new MenuNavButton.AreaHelper();
					area.InitArea(areas[i], FindButtonsInArea(areas[i]));					
					btn.areasAroundButton.Insert(i, area);				
				}
				
				//if there was no automatic connection
				if (btn.buttonsAround.Count == 0) {
					btn.AddButton(btn.FindNearestInDirection(MenuDirection.UP), MenuDirection.UP);
					btn.AddButton(btn.FindNearestInDirection(MenuDirection.DOWN), MenuDirection.DOWN);					
					btn.AddButton(btn.FindNearestInDirection(MenuDirection.LEFT), MenuDirection.LEFT);					
					btn.AddButton(btn.FindNearestInDirection(MenuDirection.RIGHT), MenuDirection.RIGHT);
				}

			}
			
			return true;
		}
	
		
		public void ClearButtonsConnections() {
			
			for (var i = 0; i < buttonsList.Count; ++i) {
				buttonsList[i].ClearButton();
			}
			
			// After this the list is empty, so the next bounds or connection pass collects the
			// buttons from the children again.
			buttonsList.Clear();
		}	
		
		public void AddButtonToWindow(MenuNavButton btn) {
			
			// Duplicate adds are ignored, so each button appears at most once.
			if (!buttonsList.Contains(btn)) {
				buttonsList.Add(btn);			
			}
		}
		
		public bool RemoveButtonFromWindow(MenuNavButton btn) {
			return buttonsList.Remove(btn);
		}
		
		/// <summary>
		/// Calculates the window bounds.
		/// </summary>
		private void CalculateWindowBounds() {
			
			// The bounds start as a zero-size box at the window's position. Encapsulate grows from
			// there, so the union of child colliders always includes that point.
			_windowBounds = new Bounds(transform.position, Vector3.zero);
			
			if (buttonsList.Count == 0) {
				//buttons were not defined, so collect all of them in window
				//at the beginning, window bounds must be calculated
				GetComponentsInChildren<MenuNavButton>(buttonsList);

			}

			if (buttonsList.Count == 0) {
				Debug.LogWarning("NO BUTTONS IN WINDOW \"" + name + "\".");
			}

			// The sources are tried in order: own 3D collider, child 3D colliders, own 2D
			// collider, child 2D colliders, and finally the union of the button bounds.
			if (GetComponent<Collider>() != null) {
				_windowBounds = GetComponent<Collider>().bounds;
				return;
			}
			
			var cols = GetComponentsInChildren<Collider>();
			
			if (cols.Length > 0) {				
				for (var i = 0; i < cols.Length; ++i) {
					_windowBounds.Encapsulate(cols[i].bounds);					
				}				
				return;
			}
			
			if (GetComponent<Collider2D>() != null) {
				_windowBounds = GetComponent<Collider2D>().bounds;
				return;
			}
			
			var cols2d = GetComponentsInChildren<Collider2D>();
			
			if (cols2d.Length > 0) {				
				for (var i = 0; i < cols2d.Length; ++i) {
					_windowBounds.Encapsulate(cols2d[i].bounds);
				}				
				return;
			}
			
			if (GetComponent<RectTransform>() != null) {				
				var rt = GetComponent<RectTransform>();
				var pos = rt.position;				
				_windowBounds = new Bounds(pos, Vector3.zero);
			}
			
			for (var i = 0; i < buttonsList.Count; ++i) {
				_windowBounds.Encapsulate(buttonsList[i].ButtonBounds);
			}
		}
		

		
		private Bounds[] CalculateAreasAroundButtons(MenuNavButton btn) {

			// Areas 0 to 8 form a grid read row by row from the top left: 0 to 2 lie above the
			// button, 3 is to its left, 4 is the button itself, 5 is to its right, and 6 to 8 lie
			// below. Each area spans the window's full depth in z. Example: with a window of 0..10
			// on both axes and a button of 4..6, area 0 is x 0..4, y 6..10.
			var winB = WindowBounds;//window bounds
			var btnB = btn.ButtonBounds;//button bounds
			
			var areas = new Bounds[9];   //<- for 9 areas			
			var min = Vector3.zero;
			var max = Vector3.zero;
			


			//1
			min.Set(winB.min.x, btnB.max.y, winB.min.z);			
			max.Set(btnB.min.x, winB.max.y, winB.max.z);
			areas[0] = MenuNavUtils.CalculateBoundFromMinMax(min, max);			
			min = max = Vector3.zero;
			//2
			min.Set(btnB.min.x, btn.ButtonBounds.max.y, winB.min.z);			
			max.Set(btnB.max.x, winB.max.y, winB.max.z);			
			areas[1] = MenuNavUtils.CalculateBoundFromMinMax(min, max);			
			min = max = Vector3.zero;
			//3
			min.Set(btnB.max.x, btnB.max.y, winB.min.z);			
			max = winB.max;			
			areas[2] = MenuNavUtils.CalculateBoundFromMinMax(min, max);			
			min = max = Vector3.zero;
			//4
			min.Set(winB.min.x, btnB.min.y, winB.min.z);			
			max.Set(btnB.min.x, btnB.max.y, winB.max.z);			
			areas[3] = MenuNavUtils.CalculateBoundFromMinMax(min, max);			
			min = max = Vector3.zero;
			//5
			min.Set(btnB.min.x, btnB.min.y, winB.min.z);			
			max.Set(btnB.max.x, btnB.max.y, winB.max.z);			
			areas[4] = MenuNavUtils.CalculateBoundFromMinMax(min, max);			
			min = max = Vector3.zero;
			//6
			min.Set(btnB.max.x, btnB.min.y, winB.min.z);			
			max.Set(winB.max.x, btnB.max.y, winB.max.z);			
			areas[5] = MenuNavUtils.CalculateBoundFromMinMax(min, max);			
			min = max = Vector3.zero;
			//7
			min = winB.min;
			max.Set(btnB.min.x, btnB.min.y, winB.max.z);			
			areas[6] = MenuNavUtils.CalculateBoundFromMinMax(min, max);			
			min = max = Vector3.zero;
			//8
			min.Set(btnB.min.x, winB.min.y, winB.min.z);			
			max.Set(btnB.max.x, btnB.min.y, winB.max.z);			
			areas[7] = MenuNavUtils.CalculateBoundFromMinMax(min, max);			
			min = max = Vector3.zero;
			//9
			min.Set(btnB.max.x, winB.min.y, winB.min.z);			
			max.Set(winB.max.x, btnB.min.y, winB.max.z);			
			areas[8] = MenuNavUtils.CalculateBoundFromMinMax(min, max);			
			min = max = Vector3.zero;

			return areas;
		}

		/// <summary>
		/// Finds button which are in area.
		/// </summary>
		/// <returns>The buttons in area.</returns>
		/// <param name="area">Area.</param>
		private List<MenuNavButton> FindButtonsInArea(Bounds area) {
						
			// Membership is tested by the button's centre only. Bounds.Contains includes the
			// edges, so a centre on a shared edge counts in both areas.
			return buttonsList.FindAll( x => area.Contains(x.ButtonBounds.center) == true );
		}

	}
