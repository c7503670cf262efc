namespace firearrows {
	/*
	 * Values shared by the launcher's trajectory maths.
	 */
	public static class TrajectoryHelper {
		// No angle reaches the target. Mathf.Atan returns angles within ±PI/2, so this is never a real
		// firing angle.
		public const float TOO_FAR = 1000f;
	}
}
