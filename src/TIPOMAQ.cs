/*
 * Machine IDs (DATA.ID) of the slots whose free spins have their own signs in
 * CARTEL_INGAME.M_FREESPIN_COMP. The prefabs that would say which machine wears which theme are not
 * in the repository, so the numbers are this project's choice and the machine data must follow them.
 */
public enum TIPOMAQ {
	RUBY = 5,
	GIRADOR42 = 9,
	TURBO_HOT = 7,
	ENCHANTED = 8
}
