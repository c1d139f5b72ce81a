namespace AlraNex.DiffAndMerge.Implementation.Services;
