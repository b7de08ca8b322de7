/*
 * Holds one showroom's postal address and map position as a plain mutable record. Each property
 * wraps one private string field with no checks, trimming or conversion. Nothing ties the fields
 * together: a city can be set without a state, or coordinates without any address lines. Nullable
 * warnings are off, and every field starts as null until it is assigned.
 */
#nullable disable

namespace Obsalin
{
  public class LaosypComShowroomAddress
  {
     /// <summary>
     /// Pincode is kept as text, so a code that starts with 0 keeps that digit, which a numeric
     /// field would drop.
     /// </summary>
     [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    
    private string pincodeValue;
     [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    
    private string addressLine1Value;
     [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    
    private string addressLine2Value;
     [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    
    private string localityValue;
     [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    
    private string cityValue;
     [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    
    private string stateValue;
     /// <summary>
     /// Latitude and longitude are stored as strings and never parsed here. A value such as 12.97
     /// is kept exactly as written, and malformed text is accepted too, so callers must convert and
     /// check it before doing any arithmetic.
     /// </summary>
     [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    
    private string latitudeValue;
     [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    
    private string longitudeValue;public string Pincode
    {
      get
      {
        
        return this.pincodeValue;
      }
      set
      {
        
        this.pincodeValue = value;
      }
    }
/// <summary>
/// Pincode is the only property that starts with a capital letter. Renaming any property changes
/// the public name that callers use.
/// </summary>
public string addressLine1
    {
      get
      {
        
        return this.addressLine1Value;
      }
      set
      {
        
        this.addressLine1Value = value;
      }
    }
public string addressLine2
    {
      get
      {
        
        return this.addressLine2Value;
      }
      set
      {
        
        this.addressLine2Value = value;
      }
    }
public string locality
    {
      get
      {
        
        return this.localityValue;
      }
      set
      {
        
        this.localityValue = value;
      }
    }
public string city
    {
      get
      {
        
        return this.cityValue;
      }
      set
      {
        
        this.cityValue = value;
      }
    }
public string state
    {
      get
      {
        
        return this.stateValue;
      }
      set
      {
        
        this.stateValue = value;
      }
    }
public string latitude
    {
      get
      {
        
        return this.latitudeValue;
      }
      set
      {
        
        this.latitudeValue = value;
      }
    }
public string longitude
    {
      get
      {
        
        return this.longitudeValue;
      }
      set
      {
        
        this.longitudeValue = value;
      }
    }}}
