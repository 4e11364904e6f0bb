/*
 * Keeps a short history of hero and plantsportation positions so recent moves can be undone.
 * UndoData is a read-only snapshot, and UndoManager stores up to three of them in order, newest
 * last. CreateManager must be called before any other method, since the list is created only
 * there.
 */
using System.Collections.Generic;
using UnityEngine;

public class UndoData
{
    private Vector3 heroPosition;
    private Direction heroDirection;
    private Vector3 plantsportationTargetPosition;
    private Vector3 plantsportationSourcePosition;

    public UndoData(Vector3 heroPosition, Direction heroDirection, Vector3 plantsportationTargetPosition, Vector3 plantsportationSourcePosition)
    {
        this.heroPosition = heroPosition; 
        this.heroDirection = heroDirection;
        this.plantsportationTargetPosition = plantsportationTargetPosition;
        this.plantsportationSourcePosition = plantsportationSourcePosition;
    }

    public Vector3 GetHeroPosition()
    {
        return heroPosition;
    }
    
    public Direction GetHeroDirection()
    {
        return heroDirection;
    }

    public Vector3 GetPlantsportationTargetPosition()
    {
        return plantsportationTargetPosition;
    }

    public Vector3 GetPlantsportationSourcePosition()
    {
        return plantsportationSourcePosition;
    }
}

public class UndoManager
{
    private List<UndoData> undoData;
    /// <summary>
    /// Set from outside; undo counts as available only when this is true and at least one snapshot
    /// exists.
    /// </summary>
    private bool isAlphaUndoButtonEnable;

    public void CreateManager()
    {
        undoData = new List<UndoData>();
    }

    public bool IsEnableUndo()
    {
        return undoData.Count > 0 && isAlphaUndoButtonEnable;
    }

    public bool IsUndoDataEmpty()
    {
        return undoData.Count == 0;
    }

    public void SetAlphaUndoButtonEnable(bool isAlphaUndoButtonEnable)
    {
        this.isAlphaUndoButtonEnable = isAlphaUndoButtonEnable;
    }

    public void AddUndoData(Vector3 heroPosition, Direction heroDirection, Vector3 plantsportationTargetPosition, Vector3 plantsportationSourcePosition)
    {
        // At three entries the oldest is dropped first, so after a fourth add the second, third
        // and fourth snapshots remain.
        if (undoData.Count >= 3)
        {
            undoData.RemoveAt(0);
        }
        undoData.Add(new UndoData(heroPosition, heroDirection, plantsportationTargetPosition, plantsportationSourcePosition));
    }

    public UndoData GetLastUndoData()
    {
        // Throws when the list is empty, so check IsUndoDataEmpty or IsEnableUndo first; read
        // here, then call RemoveLastUndoData to step back one move.
        return undoData[undoData.Count - 1];
    }
    
    public void RemoveLastUndoData()
    {
        undoData.RemoveAt(undoData.Count - 1);
    }
}
