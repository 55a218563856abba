// One per item class; names build the Resources path "Item" + name and the save keys.
public enum TypeItem { Bomb, Freeze, Meteor }
