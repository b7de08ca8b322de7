/*
 * Holds one listing image as a plain mutable record. Each public property reads and writes its own
 * private backing field with no checks, so values come back exactly as they were set. Nullable
 * warnings are off, so the string fields can hold null with no warning.
 */
#nullable disable

namespace Obsalin
{
  public class LaosypComUserImages
  {
     /// <summary>
     /// DebuggerBrowsable Never hides these backing fields from debugger views, so each value shows
     /// once, under its property.
     /// </summary>
     [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    
    private string externalIdValue;
     /// <summary>
     /// An unset height or id keeps its default of 0, so a missing value looks the same as a real
     /// zero.
     /// </summary>
     [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    
    private int heightValue;
     [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    
    private long idValue;
     [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    
    private string urlValue;
public string external_id
    {
      get
      {
        
        return this.externalIdValue;
      }
      set
      {
        
        this.externalIdValue = value;
      }
    }
public int height
    {
      get
      {
        
        return this.heightValue;
      }
      set
      {
        
        this.heightValue = value;
      }
    }
public long id
    {
      get
      {
        
        return this.idValue;
      }
      set
      {
        
        this.idValue = value;
      }
    }
public string url
    {
      get
      {
        
        return this.urlValue;
      }
      set
      {
        
        this.urlValue = value;
      }
    }}}
