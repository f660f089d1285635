namespace DicPicker { }
