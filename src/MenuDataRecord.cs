/*
 * Exposes a title and start and end times read from raw menu data, refreshed by each
 * SetRawDataCopy call.
 */
using System;

public class MenuDataRecord : ObjectReader
{
   public string Title { get; private set; }
   public DateTime StartTime { get; private set; }
   public DateTime EndTime { get; private set; }

   public MenuDataRecord()
   {
   }

   public MenuDataRecord(object rawData) : base(rawData)
   {
   }

   public override void SetRawDataCopy(object rawData)
   {
      // The base copy runs before the GetValue reads below, which fetch from this record.
      base.SetRawDataCopy(rawData);
      Title = this.GetValue<string>("title");
      StartTime = this.GetValue<DateTime>("start_time");
      EndTime = this.GetValue<DateTime>("end_time");
   }
}
