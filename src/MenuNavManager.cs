using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using InControl;

	/// <summary>
	/// Singleton-style manager for pad and remote menu navigation, holding one active window and
	/// its selected button at a time.
	/// </summary>
	public class MenuNavManager : MonoBehaviour {

		public event Action OnMoveSelection;
		
		public  GameObject buttonHighlight;
		public  HighlightController highLightControler;
		private static MenuNavManager _instance = null;

		public static MenuNavManager Instance {
			get {
				if (_instance == null) {
					// Looked up lazily on first access. It returns null and logs an error when no
					// instance exists in the scene.
					_instance = FindObjectOfType (typeof(MenuNavManager)) as MenuNavManager;
					if (_instance == null) {
						Debug.LogError ("Menu Navigation Manager not found!");
						return null;
					}
				}
				return _instance;
			}
		}

		public void Clear() {

			DeactivateCurrentWindow ();
			highLightControler.gameObject.SetActive (false);
			// The highlight is reparented under SharedManager so it stays alive when the menu
			// holding it is destroyed.
			highLightControler.transform.parent = SharedManager.Instance.transform;

		}
		
		public MenuNavButton GetCurrentButton {
			get {
				return currentButton;
			}
		}

		public MenuNavWindow defaultWindow;
		public List<MenuNavWindow> windows;

		
		private TwoAxisInputControl filteredDirection;//pad deadzone settings
		public InputDevice inputDevice;

		private float waitTime = 0.05f;//not allow "jump" to next button during this time
		private bool canMoveSelection = true;

		private MenuNavButton previousButton;
		private MenuNavButton currentButton;

		private MenuNavWindow previousWindow;
		private MenuNavWindow currentWindow;

		private bool highlightSystemEnabled = false;
		private bool padConnected = false;

		public bool enableHighlightSystemOnPadConnected = true;

		void Awake(){
			
			// An empty windows list in the inspector means every MenuNavWindow in the scene is
			// gathered.
			if (windows.Count == 0) {
				CollectAllWindows();
			}
			
			InputManager.OnDeviceAttached += HandleOnDeviceAttached;
			InputManager.OnDeviceDetached += HandleOnDeviceDetached;

			filteredDirection = new TwoAxisInputControl();
			// A direction counts as pressed only past half deflection.
			filteredDirection.StateThreshold = 0.5f;

		}
		
		void Start(){
			if (inputDevice == null) {
				//maybe, a pad is connected but the game is not running
				//so there is no "DeviceAttached" event
				inputDevice = InputManager.ActiveDevice;
			}
		}
		
		void Update(){

			// The Apple TV path reads remote button flags instead of the InControl direction and
			// returns before the pad path runs.
			if (InputManager.IsAppleTVInput) {
				UpdateAppleTV();
				return;
			}

			// Input is read only while the highlight system is on and a pad has been reported as
			// attached.
			if (highlightSystemEnabled == true && padConnected == true) {
				//got a proper device from inControl
				inputDevice = InputManager.ActiveDevice;
				filteredDirection.Filter(inputDevice.Direction, Time.deltaTime);


				if( inputDevice.Action1.WasPressed == true ){
					ActivateCurrentButton();
				}
				
				if (filteredDirection.Up.WasPressed == true && canMoveSelection == true) {		
					// MoveSelection returns true only when the selection changed, so movement
					// stays blocked only after a real move and AllowMoveSelection later unblocks
					// it.
					canMoveSelection = !MoveSelection(MenuDirection.UP);
				} 
				
				if (filteredDirection.Down.WasPressed == true && canMoveSelection == true) {
					canMoveSelection = !MoveSelection(MenuDirection.DOWN);
				}
				
				
				if (filteredDirection.Left.WasPressed == true && canMoveSelection == true) {
					canMoveSelection = !MoveSelection(MenuDirection.LEFT);
				}
				
				if (filteredDirection.Right.WasPressed == true && canMoveSelection == true) {
					canMoveSelection = !MoveSelection(MenuDirection.RIGHT);
				}
				
			}
			
		}
		
		/// <summary>
		/// Updates the apple TV.
		/// </summary>
		private void UpdateAppleTV()
		{			
			if (highlightSystemEnabled == true && padConnected == true) {
				
				// The remote flag is cleared only when a button was actually activated, so a press
				// made while nothing can be activated stays pending.
				if( inputDevice.AppleTV_Action1Button == true && ActivateCurrentButton() == true){
					inputDevice.AppleTV_Action1Button = false;
				}
				
				if (inputDevice.AppleTV_UpButton == true && canMoveSelection == true) {
					canMoveSelection = !MoveSelection (MenuDirection.UP);
					// The direction flag is cleared only after a successful move. A failed move
					// leaves it set and it is retried on later frames.
					if (canMoveSelection == false)
						//only if selection moved successfully, wait till its time to unblock
						inputDevice.AppleTV_UpButton = false;
				} 
				
				if (inputDevice.AppleTV_DownButton == true && canMoveSelection == true) {
					canMoveSelection = !MoveSelection (MenuDirection.DOWN);
					if (canMoveSelection == false)
						inputDevice.AppleTV_DownButton = false;
				}
				
				
				if (inputDevice.AppleTV_LeftButton == true && canMoveSelection == true) {
					canMoveSelection = !MoveSelection (MenuDirection.LEFT);
					if (canMoveSelection == false)
						inputDevice.AppleTV_LeftButton = false;
				}
				
				if (inputDevice.AppleTV_RightButton == true && canMoveSelection == true) {
					canMoveSelection = !MoveSelection (MenuDirection.RIGHT);
					if (canMoveSelection == false)
						inputDevice.AppleTV_RightButton = false;
				}
			}
		}
		
		
		void OnDestroy() {
			InputManager.OnDeviceAttached -= HandleOnDeviceAttached;
			InputManager.OnDeviceDetached -= HandleOnDeviceDetached;
		}     

        /// <summary>
        /// Collects all windows.
        /// </summary>
		public void CollectAllWindows(){
			// Replaces the list with every MenuNavWindow in the scene. The as-cast yields null if
			// the returned array type does not match, and the List constructor then throws.
			windows = new List<MenuNavWindow>(FindObjectsOfType(typeof(MenuNavWindow)) as MenuNavWindow[]);
		}


        /// <summary>
        /// Creates the connections for all windows.
        /// </summary>
        public void CreateConnectionsForAllWindows() {

			CollectAllWindows();
			
			for (int i = 0; i < windows.Count; ++i) {
				Debug.Log("Createing connections for \"" + windows[i].name + "\".");
				windows[i].MakeButtonsConnections();
			}
		}

        /// <summary>
        /// Clears the buttons connections for all windows.
        /// </summary>
		public void ClearButtonsConnectionsForAllWindows() {

			CollectAllWindows();
			
			for (int i = 0; i < windows.Count; ++i) {
				Debug.Log("Clearing connections for \"" + windows[i].name + "\".");				
				windows[i].ClearButtonsConnections();
			}
			
		}



        /// <summary>
        /// Activates the window.
        /// </summary>
        /// <param name="type">Type.</param>
        /// <param name="delay">Delay.</param>
		public void ActivateWindow(WindowType type , float delay = 0.0f) {

			// Find returns null when no window has that type, and the zero-delay path then does
			// nothing.
			ActivateWindow(windows.Find( x => x.windowType == type), delay);
		}



        /// <summary>
        /// Gets the current type of the active window.
        /// </summary>
        /// <returns>The current type of the active window.</returns>
		public WindowType GetCurrentActiveWindowType(){

			// Throws when no window is active, for example after DeactivateCurrentWindow or
			// DisableHighlightSystem.
			return currentWindow.windowType;
		}



        /// <summary>
        /// Activates the window.
        /// </summary>
        /// <param name="window">Window.</param>
        /// <param name="delay">Delay.</param>
		public void ActivateWindow(MenuNavWindow window , float delay = 0.0f ) {

			// A zero delay activates the window in this same call. A null window is then ignored
			// and the current window stays as it was.
			if(Mathf.Approximately(0.0f, delay)){
				
				if (window != null) {					
					previousWindow = currentWindow;
					currentWindow = window;					
					currentWindow.Activate();
					// SelectButton runs after Activate, because Activate resets the window's
					// currentButton to defaultButton.
					SelectButton(window.defaultButton);

				}
			}else{
				
				// Cancels a pending delayed activation so that only the latest request with a
				// delay takes effect.
				StopCoroutine("ActivateWindowWithDelay");				
				// The highlight is hidden during the delay. SelectButton then shows it again
				// through UpdateHighlight once the window activates.
				ButtonManager.Instance.highlightController.DisableHighlight();				
				previousWindow = currentWindow;
				// currentWindow is switched at once even though Activate runs later, so
				// GetCurrentActiveWindowType already reports the new window. A null window here
				// makes ActivateWindowWithDelay throw when it runs.
				currentWindow = window;				
				StartCoroutine("ActivateWindowWithDelay",delay);
			}
		}


        /// <summary>
        /// Deactivates the current window.
        /// </summary>
		public void DeactivateCurrentWindow(){
			
			// previousWindow and previousButton are overwritten only when a window was actually
			// active.
			if (currentWindow != null) {
				previousWindow = currentWindow;
				currentWindow = null;
				previousButton = currentButton;
				currentButton = null;
			}			
		}


        /// <summary>
        /// Deactivates the button highlight.
        /// </summary>
		public void DeactivateButtonHighlight() {
			
			if (highlightSystemEnabled == true) {
				
				ButtonManager.Instance.highlightController.DisableHighlight();
			}
		}

		
        /// <summary>
        /// Selects the button.
        /// </summary>
        /// <param name="btn">Button.</param>
		public void SelectButton(MenuNavButton btn) {
			
			if (btn != null) {
				
				previousButton = currentButton;
				currentButton = btn;				
				// The highlight jumps straight to the button centre with no interpolation.
				MoveHighlight(currentButton.ButtonBounds.center); //snap = instant without interpolation				
				ButtonManager.Instance.UpdateHighlight(currentButton);
				
				if (currentWindow != null) {
					currentWindow.currentButton = btn;
				}
			}	
		}


        /// <summary>
        /// Activates the current button.
        /// </summary>
        /// <returns><c>true</c>, if current button was activated, <c>false</c> otherwise.</returns>
		public bool ActivateCurrentButton() {
			
			// Activation needs an active window and a button that is active in the hierarchy, so a
			// hidden button cannot be triggered.
			if (currentButton != null && currentWindow != null && currentButton.gameObject.activeInHierarchy == true) {
				ActivateButton(currentButton); 
				return true;
			}

			return false;
		}

        /// <summary>
        /// Activates the button.
        /// </summary>
        /// <param name="btn">Button.</param>
		public void ActivateButton(MenuNavButton btn) {
		
			if (btn != null) {
				btn.Activate();
			}
		}

        /// <summary>
        /// Enables the highlight system.
        /// </summary>
		public void EnableHighlightSystem(){

			EnableHighlightSystem(defaultWindow);
		}

        /// <summary>
        /// Enables the highlight system.
        /// </summary>
        /// <param name="window">Window.</param>
		public void EnableHighlightSystem(MenuNavWindow window){
			
			buttonHighlight.SetActive(true);			
			ActivateWindow(window);			
			highlightSystemEnabled = true;
		}


        /// <summary>
        /// Disables the highlight system.
        /// </summary>
        public void DisableHighlightSystem() {

			// The flag is cleared first so Update stops handling input before the window is
			// deactivated.
			highlightSystemEnabled = false;
			DeactivateCurrentWindow();
			buttonHighlight.SetActive(false);
		}
		
        /// <summary>
        /// Gets a value indicating whether this <see cref="MenuNavManager"/> is on move event set.
        /// </summary>
        /// <value><c>true</c> if is on move event set; otherwise, <c>false</c>.</value>
		public bool IsOnMoveEventSet {
			
			get { return OnMoveSelection != null;
			}
		}
		

        /// <summary>
        /// Moves the selection.
        /// </summary>
        /// <returns><c>true</c>, if selection was moved, <c>false</c> otherwise.</returns>
        /// <param name="dir">Dir.</param>
		private bool MoveSelection(MenuDirection dir) {
			
			if (currentWindow != null) {				
				bool isChanged = false;				
				SelectButton(currentWindow.MoveSelection(dir, out isChanged));
				
				if (isChanged == true && OnMoveSelection != null) {					
					OnMoveSelection();
				}
				
				return isChanged;
			}
			
			return false;
		}
		
        /// <summary>
        /// Moves the highlight.
        /// </summary>
        /// <param name="position">Position.</param>
        /// <param name="space">Space.</param>
		private void MoveHighlight(Vector3 position, Space space = Space.World) {

			if (buttonHighlight != null) {							
				buttonHighlight.transform.position = position;				
			}
			
			// Every highlight move, including a plain SelectButton, blocks movement again until
			// AllowMoveSelection finishes.
			StartCoroutine("AllowMoveSelection");

		}
		
		/// <summary>
		/// Reopens movement only after waitTime of real time, so one held or repeated input cannot
		/// skip over several buttons at once. Real time keeps it working while Time.timeScale is 0.
		/// </summary>
		IEnumerator AllowMoveSelection() {	
			
			float startTime = Time.realtimeSinceStartup;			
			float elapsedTime = Time.realtimeSinceStartup - startTime;
			
			do {				
				elapsedTime = Time.realtimeSinceStartup - startTime;				
				yield return 0;
				
			} while (elapsedTime < waitTime);
			
			canMoveSelection = true;
		}

        /// <summary>
        /// Activates the window with delay.
        /// </summary>
        /// <returns>The window with delay.</returns>
        /// <param name="delay">Delay.</param>
		IEnumerator ActivateWindowWithDelay(float delay) {			
			
			yield return new WaitForSeconds(delay);			
			currentWindow.Activate();
			SelectButton(currentWindow.defaultButton);
		}
		
		private void HandleOnDeviceAttached(InputDevice device) {
			
			inputDevice = device;
			padConnected = true;
			// Whatever the setting, the attached device and padConnected are recorded, so the
			// system can still be enabled by hand later.
			if (enableHighlightSystemOnPadConnected == true) {
				EnableHighlightSystem();
			}
		}
		
		/// <summary>
		/// Detaching any device turns the highlight system off, even while another pad is still
		/// connected.
		/// </summary>
		private void HandleOnDeviceDetached(InputDevice device) {
			
			DisableHighlightSystem();
			padConnected = false;
			inputDevice = null;
		}

	}
