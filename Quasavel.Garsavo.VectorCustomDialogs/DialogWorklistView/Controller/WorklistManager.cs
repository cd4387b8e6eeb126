using System;
using System.Collections.Generic;
using Quasavel.Garsavo.VectorCustomDialogs.DialogWorklistView.DataDomain;
using Quasavel.Garsavo.VectorCustomDialogs.DialogWorklistView.Exceptions;

namespace Quasavel.Garsavo.VectorCustomDialogs.DialogWorklistView.Controller
{
  /// <summary>
  /// WorklistManager is responsible for managing the data contained in the worklist.
  /// </summary>
  public class WorklistManager
  {
    private WorklistTable _worklistTable;
    private const int MAX_NUMBER_OF_COLUMNS = 15;

    /// <summary>
    /// Worklist manager constructor, initializes a new WorklistTable.
    /// </summary>
    public WorklistManager()
    {
      _worklistTable = new WorklistTable();
    }

    /// <summary>
    /// Initializes the Column Names in the WorklistTable.
    /// </summary>
    public void InitializeColumns(List<string> columnNames)
    {
      if (columnNames == null)
      {
        throw new ViewControllerException(ViewControllerError.FunctionParamaterIsNullOrEmpty);
      }
      if (columnNames.Count == 0)
      {
        throw new ViewControllerException(ViewControllerError.FunctionParamaterIsNullOrEmpty);
      }
      // Columns can be set only once; a second call throws even if the new list is identical,
      // because existing rows depend on the column count.
      if (_worklistTable.ColumnNames != null && _worklistTable.ColumnNames.Count > 0)
      {
        throw new WorklistTableException(WorklistTableError.WorklistColumnsAlreadyInitialized);
      }
      // At most MAX_NUMBER_OF_COLUMNS (15) names are accepted; a list of 16 throws and nothing is
      // stored.
      if (columnNames.Count > MAX_NUMBER_OF_COLUMNS)
      {
        throw new WorklistTableException(WorklistTableError.MaximumNuberOfColumnsReached);
      }
      else
      {
        // The caller's list is stored by reference, so later changes to it by the caller also
        // change the table's columns.
        _worklistTable.ColumnNames = columnNames;
      }
    }

    /// <summary>
    /// Sets the name of the status column in the WorklistTable.
    /// </summary>
    public void SetStatusColumnName(string statusName)
    {
      if (String.IsNullOrEmpty(statusName))
      {
        throw new ViewControllerException(ViewControllerError.FunctionParamaterIsNullOrEmpty);
      }
      _worklistTable.StatusName = statusName;
    }

    /// <summary>
    /// Sets the name of the Selected column in the WorklistTable.
    /// </summary>
    public void SetSelectedColumnName(string selectedName)
    {
      if (String.IsNullOrEmpty(selectedName))
      {
        throw new ViewControllerException(ViewControllerError.FunctionParamaterIsNullOrEmpty);
      }
      _worklistTable.SelectedName = selectedName;
    }

    /// <summary>
    /// Sets the text field of the worklisttable.
    /// </summary>
    public void SetTextField(string textField)
    {
      // Unlike the name setters, null or empty text is accepted here.
      _worklistTable.TextField = textField;
    }

    /// <summary>
    /// Adds a worklistrow to the WorklistTable.
    /// </summary>
    public void AddRow(WorklistRow row)
    {
      if (row == null)
      {
        throw new ViewControllerException(ViewControllerError.FunctionParamaterIsNullOrEmpty);
      }
      if (_worklistTable.ColumnNames == null)
      {
        throw new WorklistTableException(WorklistTableError.WorklistColumnsNotInitialized);
      }
      if (_worklistTable.ColumnNames.Count == 0)
      {
        throw new WorklistTableException(WorklistTableError.WorklistColumnsNotInitialized);
      }
      // RowID must be unique in the table; GetRow does a linear scan, so each add costs one pass
      // over the existing rows.
      if (GetRow(row.RowID) != null)
      {
        throw new WorklistTableException(WorklistTableError.RowIDAlreadyExist);
      }
      if (row.Values == null)
      {
        throw new WorklistTableException(WorklistTableError.RowValueCountNotEqualColumnCount);
      }
      // Every row must carry exactly one value per column, e.g. 5 columns need 5 values, so the
      // columns must be initialized before any row is added.
      if (row.Values.Count != _worklistTable.ColumnNames.Count)
      {
        throw new WorklistTableException(WorklistTableError.RowValueCountNotEqualColumnCount);
      }
      // Rows is created lazily on the first successful add, so readers must treat a null Rows as
      // an empty table.
      if (_worklistTable.Rows == null)
      {
        _worklistTable.Rows = new List<WorklistRow>();
      }
      _worklistTable.Rows.Add(row);
    }

    /// <summary>
    /// Gets a worklistrow based on rowid.
    /// </summary>
    public WorklistRow GetRow(int rowID)
    {
      if (_worklistTable.Rows != null)
      {
        foreach (WorklistRow row in _worklistTable.Rows)
        {
          if (row.RowID == rowID)
          {
            return row;
          }
        }
      }
      return null;
    }

    /// <summary>
    /// Clones the worklistrows and returns them as a list.
    /// </summary>
    public List<WorklistRow> CloneAllRows()
    {
      List<WorklistRow> clonedRows = new List<WorklistRow>();
      if (_worklistTable != null && _worklistTable.Rows != null)
      {
        foreach (WorklistRow orginalRow in _worklistTable.Rows)
        {
          // A fresh condition per row means UpdateProcessingMode on the table later does not show
          // up in rows cloned earlier.
          WorklistRowCondition rowCondition = new WorklistRowCondition(orginalRow.RowCondition.Status, orginalRow.RowCondition.IsEditable, orginalRow.RowCondition.SampleProcessingMode);
          // Only the RowCondition is rebuilt; the Values list is passed to the new row as is, so
          // changing a clone's condition leaves the table untouched.
          WorklistRow clonedRow = new WorklistRow(orginalRow.RowID, rowCondition, orginalRow.Values);
          clonedRows.Add(clonedRow);
        }
        return clonedRows;
      }
      return new List<WorklistRow>();
    }

    /// <summary>
    /// Get the name of a column based on columnnr
    /// </summary>
    public string GetColumnName(int columnNumber)
    {
      // columnNumber is 1-based: with 3 names, 1..3 map to indexes 0..2; 0, negative or 4 return
      // null instead of throwing.
      if (_worklistTable.ColumnNames != null && columnNumber <= _worklistTable.ColumnNames.Count && columnNumber > 0)
      {
        return _worklistTable.ColumnNames[columnNumber - 1];
      }
      return null;
    }

    /// <summary>
    /// Gets the name of the status column.
    /// </summary>
    public string GetStatusName()
    {
      if (_worklistTable.StatusName != null)
      {
        return _worklistTable.StatusName;
      }
      return null;
    }

    /// <summary>
    /// Gets the name of the selected column.
    /// </summary>
    public string GetSelectedName()
    {
      if (_worklistTable.SelectedName != null)
      {
        return _worklistTable.SelectedName;
      }
      return null;
    }

    public string GetTextField()
    {
      return _worklistTable.TextField;
    }

    public List<WorklistRow> GetRows(ProcessingMode processingMode)
    {
      List<WorklistRow> processingRows = new List<WorklistRow>();
      if (_worklistTable.Rows != null)
      {
        foreach (WorklistRow row in _worklistTable.Rows)
        {
          // Returns the table's own row objects rather than copies, so changes made through them
          // reach the table.
          if (row.RowCondition.SampleProcessingMode == processingMode)
          {
            processingRows.Add(row);
          }
        }
      }
      return processingRows;
    }

    /// <summary>
    /// Updates the processing mode of a specific row.
    /// </summary>
    public void UpdateProcessingMode(int rowID, ProcessingMode processingMode)
    {
      if (_worklistTable.Rows != null)
      {
        foreach (WorklistRow row in _worklistTable.Rows)
        {
          // Only the first row with a matching id is changed; an unknown id is ignored without an
          // error.
          if (row.RowID == rowID)
          {
            row.RowCondition.SampleProcessingMode = processingMode;
            return;
          }
        }
      }
    }
  }
}
