$(function () {
    var l = abp.localization.getResource('Production');
    var table = production.list({
        url: '/api/production/components',
        input: { currentState: 3 },
        columns: production.componentColumns.concat([
            { title: l('ProductionComponentPlanTime'), data: 'planTime', render: production.date },
            { title: l('ProductionComponentPlanPedestalName'), data: 'planPedestalName' }
        ]),
        actions: [{ text: l('PlanDetail'), url: '/Production/Plans/Submit/DetailModal' }]
    });
    // Only the daily plan list has this button.
    $('#NewLinePlanButton').on('click', function () {
        production.createLinePlan(table);
    });
});
