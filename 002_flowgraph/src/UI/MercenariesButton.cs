using System;
using ALTEVEL;
using Saga.Database.Entities;

public class MercenariesButton : Button
{
	public MercenariesButton.Action action { get; set; }
	public bool Active { get; set; }
	public bool Highlighted { get; set; }
	public static MercenariesButton FindByAction(MercenariesButton.Action action) { return default; }
	public enum Action { ShowTier1, ShowTier2, ShowTier3, ShowTier4, ShowTier5, ShowTier6, ShowTier7, ShowTier8, CancelHire, DoHire }
}
