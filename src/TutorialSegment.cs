/*
 * One tutorial step, shown by enabling its Canvas each frame to match active, which Tutorial sets.
 * Its start and end conditions are each chosen from checkTypes and tested by CheckType against
 * global game state such as open views, pop-ups, saved data and placed furniture. Confirmed sets a
 * flag that makes checkTypes.confirmation pass and, when closeWithConfirmation is set, makes every
 * check pass.
 */
using System.Linq;
using UnityEngine;

public class TutorialSegment : MonoBehaviour {

	private Canvas canvas;

	public bool active = false;

	public bool closeWithConfirmation;
	public checkTypes checkStartType;
	public checkTypes checkEndType;
	public float waitDuration;

	/// <summary>
	/// A negative value means the wait has not started; the first waited check records the time,
	/// and it is never cleared.
	/// </summary>
	private float startedWaiting = -1;

	private bool confirmation;
    public enum checkTypes {
        none,
        spacebar,
        titleScreenClosed,
        shopOpen,
        boughtPlant,
        pickedUpPlant,
        noPickedUpPlant,
        always, 
        plantViewOpen, 
        firstPlantNeedsWatering,
        popUpOpen,
        leafPrizeAvailable,
        noLeafPrizeAvailable, 
        firstPlantPlaced,
        firstPlantWatered,
        waited,
        hasTodoList,
        focusedOnTodo,
        completedQuestOne,
		roomUnlocked,
		hasNursery,
		focusedOnNursery,
		nurseryStudying,
		plantStudiedAndViewed,
		confirmation,
		changeRoomViewOpen
    }

	private void Awake () {
		canvas = GetComponent<Canvas>();
	}

	private void Update () {
		canvas.enabled = active;
	}

	public bool CheckStart () {
		return CheckType(checkStartType);
	}

	public bool CheckEnd () {
		return CheckType(checkEndType);
	}

	public void Confirmed () {
		confirmation = true;
	}

	public bool CheckType (checkTypes tipe) {
        // With closeWithConfirmation set, a confirmed segment passes both its start and end checks
        // whatever their type.
        if (closeWithConfirmation && confirmation) return true;
        switch (tipe) {
            case checkTypes.always: return true;
            case checkTypes.titleScreenClosed: return !TitleScreenView.titleScreenView.IsOpen();
            case checkTypes.popUpOpen: return ViewControl.viewControl.APopUpIsOpen();
            case checkTypes.shopOpen: return ShopView.shopView.IsOpen();
            case checkTypes.boughtPlant: return SaveLoad.gameState.plantData.Count > 0;
            case checkTypes.pickedUpPlant: return (Placeable.pickedUpPlaceable != null);
            case checkTypes.noPickedUpPlant: return (Placeable.pickedUpPlaceable == null);
            case checkTypes.plantViewOpen: return PlaceableView.placeableView.IsOpen();
            // These three cases test the plant returned by PlantAndPot.Find(3) and are false when
            // it is not found.
            case checkTypes.firstPlantPlaced: {
                PlantAndPot firstPlant = PlantAndPot.Find(3);
                return (firstPlant != null && firstPlant.furniture != null);
            }
            case checkTypes.firstPlantNeedsWatering: {
                PlantAndPot firstPlant = PlantAndPot.Find(3);
                return (firstPlant != null && firstPlant.NeedsWatering());
            }
            case checkTypes.leafPrizeAvailable: return StatusButtonControl.statusButtonControl.LeafPrizeIsAvailable();
            case checkTypes.noLeafPrizeAvailable: return !StatusButtonControl.statusButtonControl.LeafPrizeIsAvailable();
            // True only in the frame the key goes down.
            case checkTypes.spacebar: return Input.GetKeyDown(KeyCode.Space);
            case checkTypes.firstPlantWatered: {
                PlantAndPot firstPlant = PlantAndPot.Find(3);
                return (firstPlant != null && !firstPlant.NeedsWatering());
            }
            // With waitDuration 2 and the first check at time 10, this turns true after time 12.
            case checkTypes.waited: 
            	if (startedWaiting < 0) {
            		startedWaiting = Time.time;
            	}
            	return (Time.time > startedWaiting + waitDuration);
            case checkTypes.hasTodoList: {
            	if (!ViewControl.viewControl.APopUpIsOpen()) {
                	return (Furniture.AllFurniture().Where(x => (x.furnitureData.subType == "Todolist")).Count() > 0);
                } else {
                	return false;
                }
            }
            case checkTypes.focusedOnTodo: {
                return FurnitureView.furnitureView.IsOpen() && FocusController.viewFocus.saveData.subType == "Todolist";
            }
            case checkTypes.completedQuestOne: {
            	return (!ViewControl.viewControl.APopUpIsOpen() && SaveLoad.gameState.generalData.questsComplete.Contains(0));
            }
            case checkTypes.roomUnlocked: {
            	// True once shop unlock 114 is recorded and no pop-up is open.
            	return (SaveLoad.gameState.generalData.shopUnlocks.Contains(114) && !ViewControl.viewControl.APopUpIsOpen());
            }
            case checkTypes.hasNursery: {
            	if (!ViewControl.viewControl.APopUpIsOpen()) {
                	return (Furniture.AllFurniture().Where(x => (x.furnitureData.subType == "Nursery")).Count() > 0);
                } else {
                	return false;
                }
            }
            case checkTypes.focusedOnNursery: {
                return FurnitureView.furnitureView.IsOpen() && FocusController.viewFocus.saveData.subType == "Nursery";
            }
            case checkTypes.nurseryStudying: {
            	// Uses the first furniture with subtype Nursery and is true when its task index is
            	// 0.
            	Furniture nursery = Furniture.AllFurniture().FirstOrDefault(x => (x.furnitureData.subType == "Nursery"));
            	return nursery != null && (nursery as Nursery).taskFurnitureData.taskIndex == 0;
            }
            case checkTypes.plantStudiedAndViewed: {
            	return !ViewControl.viewControl.APopUpIsOpen() && Nursery.hasShownPlantCard;
            }
            case checkTypes.confirmation: {
            	return confirmation;
            }
            case checkTypes.changeRoomViewOpen: {
            	return ChangeRoomView.crView.IsOpen();
            }
            // none and any unlisted value never pass.
            case checkTypes.none: default: return false;
        }
	}
}
